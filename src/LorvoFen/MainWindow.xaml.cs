using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace LorvoFen
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>This structure groups configuration elements used in this project.</summary>
        private struct CONFIG
        {
            /// <summary>This structure group configuration keys used in this project.</summary>
            internal struct KEYS
            {
                /// <summary>Key of label folder</summary>
                internal const String FOLDER_LBL = "FolderLabel";
                /// <summary>Key of ddt folder</summary>
                internal const String FOLDER_DDT = "FolderDdt";
                /// <summary>Key of xls folder</summary>
                internal const String FOLDER_XLS = "FolderXls";
                /// <summary>Key of csv folder</summary>
                internal const String FOLDER_CSV = "FolderCsv";
            }
        }
        /// <summary>This structure groups Excel file prefix.</summary>
        private struct PREFIX
        {
            /// <summary>Xsd version prefix extracted from Excel file</summary>
            internal const String XSD_VERSION = "labelsfile_xsd_v";
        }
        /// <summary>Line feed character</summary>
        private const String LineFeed = "\n";
        /// <summary>Tool version</summary>
        private static String TOOL_VERSION = System.Windows.Forms.Application.ProductVersion;
        /// <summary>Default title</summary>
        private static String DEFAULT_TITLE = "Alliance label " + TOOL_VERSION;
        /// <summary>
        /// DDT local directory
        /// </summary>
        private const String DDT2000_LOCAL_DIRECTORY = "C:\\DDT2000data\\ecus\\";
        /// <summary>This structure groups columns used in this project.</summary>
        private struct Columns
        {
            /// <summary>This structure groups columns properties used in this project.</summary>
            internal struct Properties
            {
                /// <summary>This structure groups label list properties used in this project.</summary>
                internal struct LabelList
                {
                    /// <summary>Type</summary>
                    internal const String Type = "Type";
                    /// <summary>Name</summary>
                    internal const String Name = "Name";
                    /// <summary>Status</summary>
                    internal const String Status = "Status";
                }
                /// <summary>This structure groups links list properties used in this project.</summary>
                internal struct LinksList
                {
                    /// <summary>Status</summary>
                    internal const String Status = "StatusOkKo";
                    /// <summary>Sub name</summary>
                    internal const String SubName = "SubName";
                    /// <summary>Ddt link</summary>
                    internal const String DdtLink = "DDTLink";
                    /// <summary>Ddt request link</summary>
                    internal const String DdtRqLink = "DDTRQLink";
                    /// <summary>Base Dtc</summary>
                    internal const String BaseDTC = "ID_DTC";
                    /// <summary>Failure type</summary>
                    internal const String FailureType = "DTC_FT";
                    /// <summary>Sending frame</summary>
                    internal const String SendingFrame = "Template";
                    /// <summary>Time</summary>
                    internal const String Time = "Time";
                    /// <summary>Did value</summary>
                    internal const String DidValue = "DID";
                }
            }
            /// <summary>This structure groups columns tags used in this project.</summary>
            internal struct Tags
            {
                /// <summary>This structure groups label list tags used in this project.</summary>
                internal struct LabelList
                {
                    /// <summary>Type</summary>
                    internal const String Type = "Type";
                    /// <summary>Name</summary>
                    internal const String Name = "Name";
                    /// <summary>Status</summary>
                    internal const String Status = "Status";
                }
                /// <summary>This structure groups data request links tags used in this project.</summary>
                internal struct LinkDataRequest
                {
                    /// <summary>Status</summary>
                    internal const String Status = "LinkDataRequestStatus";
                    /// <summary>Ddt link</summary>
                    internal const String DdtLink = "LinkDataRequestDdtLink";
                    /// <summary>Ddt request link</summary>
                    internal const String DdtRqLink = "LinkDataRequestDdtRqLink";
                }
                /// <summary>This structure groups request data links tags used in this project.</summary>
                internal struct LinkRequestData
                {
                    /// <summary>Status</summary>
                    internal const String Status = "LinkRequestDataStatus";
                    /// <summary>Ddt link</summary>
                    internal const String DdtLink = "LinkRequestDataDdtLink";
                    /// <summary>Ddt request link</summary>
                    internal const String DdtRqLink = "LinkRequestDataDdtRqLink";
                }
                /// <summary>This structure groups fault data links tags used in this project.</summary>
                internal struct LinkFault
                {
                    /// <summary>Status</summary>
                    internal const String Status = "LinkFaultStatus";
                    /// <summary>DTC identifier</summary>
                    internal const String IdDtc = "LinkFaultIdDtc";
                    /// <summary>Failure type</summary>
                    internal const String DtcFt = "LinkFaultDtcFt";
                    /// <summary>Ddt link</summary>
                    internal const String DdtLink = "LinkFaultDdtLink";
                }
                /// <summary>This structure groups scripts data links tags used in this project.</summary>
                internal struct LinkScripts
                {
                    /// <summary>Status</summary>
                    internal const String Status = "LinkScriptsStatus";
                    /// <summary>Sub name</summary>
                    internal const String SubName = "SubName";
                    /// <summary>Ddt request link</summary>
                    internal const String DdtRqLink = "LinkScriptsDdtRqLink";
                    /// <summary>Sending Frame</summary>
                    internal const String Template = "LinkScriptsTemplate";
                    /// <summary>Time</summary>
                    internal const String Time = "LinkScriptsTime";
                }
                /// <summary>This structure groups local identifier data links tags used in this project.</summary>
                internal struct LinkDcal
                {
                    /// <summary>Status</summary>
                    internal const String Status = "LinkDcalStatus";
                    /// <summary>Did value</summary>
                    internal const String DidValue = "LinkDcalDid";
                    /// <summary>Ddt request link</summary>
                    internal const String DdtRqLink = "LinkDcalDdtRqLink";
                    /// <summary>Ddt link</summary>
                    internal const String DdtLink = "LinkDcalDdtLink";
                }
                /// <summary>This structure groups data saving links tags used in this project.</summary>
                internal struct LinkDataSaving
                {
                    /// <summary>Status</summary>
                    internal const String Status = "LinkDataSavingStatus";
                    /// <summary>Did value</summary>
                    internal const String DidValue = "LinkDataSavingDid";
                    /// <summary>Ddt request link</summary>
                    internal const String DdtRqLink = "LinkDataSavingDdtRqLink";
                    /// <summary>Ddt link</summary>
                    internal const String DdtLink = "LinkDataSavingDdtLink";
                }
            }
        }

        /// <summary>
        /// Name of the one variant taken from the loaded label file. It becomes the default file
        /// name and the file-name prefix of the DDT open dialog and is quoted in link error
        /// messages. It starts empty and is only overwritten when a label file with exactly one
        /// variant is loaded, so after a load that stops earlier it still holds the value of the
        /// previous file.
        /// </summary>
        private String _variantName = String.Empty;
        /// <summary>
        /// application configuration
        /// </summary>
        private Tools.Config.TConfigFile _appConfig;

        /// <summary>
        /// ECU list
        /// </summary>
        private EcuListLibrary.EcuList _eculist;
        /// <summary>
        /// Loaded label file
        /// </summary>
        private LabelFileLibrary.LabelFile _labelFile;
        /// <summary>
        /// Base labels
        /// </summary>
        private BaseLabelsLibrary.BaseLabels _baseLabels;
        /// <summary>
        /// Users preferences to sort link labels list
        /// </summary>
        private SortInformation _sortLinkSelection;
        /// <summary>
        /// Users preferences to sort labels list
        /// </summary>
        private SortInformation _sortLabelSelection;
        /// <summary>
        /// Check if all labels are templates.
        /// If yes, there are no values to display.
        /// </summary>
        private Boolean _isAllTemplate;

        /// <summary>
        /// ECU list messages
        /// </summary>
        private String _ecuListMessages;

        /// <summary>
        /// Constructor
        /// </summary>
        public MainWindow()
        {
            // The title is set before InitializeComponent and doubles as the idle title: the label
            // loader and LinkDDTFile replace it with a progress text and put DEFAULT_TITLE back
            // when they finish. TOOL_VERSION inside it is the product version read through the
            // Windows Forms Application class.
            this.Title = DEFAULT_TITLE;

            // Setting the UI culture to neutral English before any control or message is created
            // makes the resource manager return the English strings of Properties.Resources
            // whatever the system language is. Only the current thread, which is the UI thread
            // here, is affected.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");

            //designer
            InitializeComponent();

            //ECU list
            this.InitializeApplication();

            //base labels
            this.LoadBaseLabels();

            //open exe config file
            if (Tools.Config.TConfigFile.IsExeConfigFileExists())
            {
                // An existing executable configuration file is read, so the folders remembered in
                // earlier sessions become the starting folders of the dialogs.
                this._appConfig = Tools.Config.TConfigFile.LoadExeConfigFile();
            }
            else
            {
                // Without a configuration file a new one is created, so _appConfig is set on both
                // paths before the folder keys are checked below.
                this._appConfig = Tools.Config.TConfigFile.CreateExeConfigFile();
            }
            // Get returning null means the key is absent; it is then added with an empty value.
            // The dialog handlers compare the stored value with String.Empty, which C# compares by
            // content, and only set InitialDirectory when a real folder was stored, so the empty
            // value lets each dialog pick its own start folder.
            if (null == this._appConfig.Get(CONFIG.KEYS.FOLDER_LBL))
            {
                this._appConfig.Add(CONFIG.KEYS.FOLDER_LBL, String.Empty);
            }
            // Same rule for the DDT folder read by OpenDdtFileDialog.
            if (null == this._appConfig.Get(CONFIG.KEYS.FOLDER_DDT))
            {
                this._appConfig.Add(CONFIG.KEYS.FOLDER_DDT, String.Empty);
            }
            // Same rule for the folder of the spreadsheet export dialog.
            if (null == this._appConfig.Get(CONFIG.KEYS.FOLDER_XLS))
            {
                this._appConfig.Add(CONFIG.KEYS.FOLDER_XLS, String.Empty);
            }
            // Same rule for the CSV export folder; after these four checks every folder key read
            // by the handlers exists in the configuration.
            if (null == this._appConfig.Get(CONFIG.KEYS.FOLDER_CSV))
            {
                this._appConfig.Add(CONFIG.KEYS.FOLDER_CSV, String.Empty);
            }

            // label list sorting
            this._sortLabelSelection = new SortInformation(lvLabels);

            //btn list sorting
            this._sortLinkSelection = new SortInformation();

            // Runs last because it writes to controls created by InitializeComponent: it unbinds
            // the label list, empties the text boxes and gives the DDT file name box its neutral
            // white background and black text.
            this.ClearDisplay();
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Initialize ECU data base
        /// Load ECU CSV file data
        /// </summary>
        /// <returns>true is loading is success</returns>
        private Boolean InitializeApplication()
        {
            // Both fields are reset first so a failed load leaves _eculist null.
            // AboutEcuListFile_Click then falls back to the INVALID status, and the label loader
            // skips the ECU-list lookup of the DDT file name.
            this._eculist = null;
            // The message text is rebuilt on every call instead of being appended to the text of
            // an earlier run.
            this._ecuListMessages = String.Empty;

            Boolean ret;
            try
            {
                // Load takes no path argument. Any exception it throws is caught below and turned
                // into a message box, so the constructor carries on with the base labels and the
                // configuration even when the ECU list fails.
                this._eculist = EcuListLibrary.EcuList.Load();

                //concaten all messages
                foreach (String message in this._eculist.Messages)
                {
                    // Each message is followed by a line break, so two messages A and B give A,
                    // line break, B, line break. The About ECU list menu later shows this text
                    // unchanged.
                    this._ecuListMessages += message;
                    this._ecuListMessages += Environment.NewLine;
                }
                //check ECU list status
                if (EcuListLibrary.EcuList.StatusValues.INVALID == this._eculist.Status)
                {
                    // Only INVALID is reported at start-up. A WARNING status counts as success,
                    // and its messages are only shown when the user opens the ECU list
                    // information.
                    MessageBox.Show(this._ecuListMessages, Properties.Resources.msbTitEcuListError);
                    ret = false;
                }
                else
                {
                    // Any status other than INVALID makes the method report success.
                    ret = true;
                }
            }
            catch (Exception exception)
            {
                // Failure result for any exception thrown while loading or while collecting the
                // messages.
                ret = false;
                // The collected text is replaced by the exception message, so the About ECU list
                // menu shows the reason for the failure rather than a partial message list.
                this._ecuListMessages = exception.Message;
                MessageBox.Show(exception.Message, Properties.Resources.msbTitEcuListError);
            }
            // True only when the list loaded without throwing and its status is not INVALID.
            return ret;
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Clik event
        /// Open labels file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoadLabelFile_Click(object sender, RoutedEventArgs e)
        {
            // Configure open file dialog box
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            // A stored folder becomes the starting folder; the empty value written by the
            // constructor leaves the dialog on its own default folder.
            if (String.Empty != this._appConfig.Get(CONFIG.KEYS.FOLDER_LBL))
            {
                dialog.InitialDirectory = this._appConfig.Get(CONFIG.KEYS.FOLDER_LBL);
            }
            // The pre-filled name and the filter pattern together limit the dialog to files whose
            // names start with Label_ and end with .xml, for example Label_X.xml.
            dialog.FileName = "Label_"; // Default file name
            dialog.Filter = "Labels files (*.xml)|Label_*.xml"; // Filter files by extension
            // With single selection, FileName holds exactly one full path once the dialog returns
            // true.
            dialog.Multiselect = false;

            // Show open file dialog box
            Nullable<bool> result = dialog.ShowDialog();

            // Process open file dialog box results
            if (true == result)
            {
                // Open document
                FileInfo fileInfo = new FileInfo(dialog.FileName);
                // The folder is remembered as soon as the user confirms and before parsing, so it
                // is kept even when the chosen file turns out to be invalid.
                this._appConfig.Set(CONFIG.KEYS.FOLDER_LBL, fileInfo.DirectoryName);

                /* reset data */
                this._labelFile = null;
                // Export stays disabled until a DDT file is linked, since only a successful
                // LinkDDTFile enables it again.
                this.mniExport.IsEnabled = false;
                // Disables and deselects the label-type items and clears the panes before the new
                // file is read, so nothing from the previous file stays visible if this load
                // fails.
                this.ResetAllDisplay();
                // Progress title built from a resource format string and the file name; it is put
                // back to DEFAULT_TITLE once parsing ends.
                this.Title = String.Format(Properties.Resources.mainTitleLoadLabelFile, fileInfo.Name);

                // The wait cursor applies to the whole application. Both catch blocks swallow
                // their exception, so the cursor is always cleared again after the try statement.
                Mouse.OverrideCursor = Cursors.Wait;

                //clear display
                this.ClearDisplay();

                //open file

                try
                {
                    // Parsing takes the base labels loaded in the constructor or by the Load base
                    // labels menu. The call runs synchronously on the UI thread, so the window
                    // stays busy until it returns.
                    this._labelFile = LabelFileLibrary.LabelFile.Load(this._baseLabels, fileInfo);
                }
                catch (System.Xml.XmlException xmlException)
                {
                    // XML syntax errors are caught before the general case so the message can put
                    // the invalid-file text ahead of the parser message. The field is cleared so
                    // the null check below ends the flow.
                    MessageBox.Show(Properties.Resources.msbMsgInvalidLabelFile + Environment.NewLine + xmlException.Message, Properties.Resources.msbTitError);
                    this._labelFile = null;
                }
                catch (Exception exception)
                {
                    // Any other failure shows only its own message and also leaves no label file.
                    MessageBox.Show(exception.Message, Properties.Resources.msbTitError);
                    this._labelFile = null;
                }

                // Cursor and title are restored on the success path and both failure paths alike.
                Mouse.OverrideCursor = null;
                this.Title = DEFAULT_TITLE;

                // A null label file means the load failed; the display stays cleared and no
                // control is enabled.
                if (this._labelFile != null)
                {
                    //update back  ground color 


                    this.UpdateMainWindowBackGround();

                    // Only the file name is shown, not its directory.
                    this.tbLabelFileName.Text = this._labelFile.LabelFileInfo.Name;

                    // Exactly one variant is required: zero variants stops here with an error, and
                    // more than one stops below with the list of names. In both cases the parsed
                    // file stays in _labelFile, but the variant name is not updated and no
                    // label-type item is enabled.
                    if (0 >= this._labelFile.VariantLinks.GetNames.Count)
                    {
                        MessageBox.Show(Properties.Resources.msbMsgNoVariant, Properties.Resources.msbTitError);
                        // Returning here skips variant selection and DDT linking; only the file
                        // name box is filled.
                        return;
                    }
                    else if (1 < this._labelFile.VariantLinks.GetNames.Count)
                    {
                        // The message lists one variant name per line; names V1 and V2 give the
                        // header line, then V1, then V2, each followed by a line break.
                        String msg = "Too many variant define." + Environment.NewLine;
                        foreach (String varName in this._labelFile.VariantLinks.GetNames)
                        {
                            msg += varName;
                            msg += Environment.NewLine;
                        }
                        MessageBox.Show(msg, Properties.Resources.msbTitError);
                        return;
                    }

                    // load label file of first (only one) variant
                    this._variantName = this._labelFile.VariantLinks.GetNames.First();
                    // The name is displayed before it is checked, so an empty name shows an empty
                    // field when the error appears.
                    this.tbVariantName.Text = this._variantName;

                    // An empty name is rejected before the ECU-list lookup and before the DDT
                    // dialog, whose filter would otherwise list every .xml file.
                    if (String.Empty == this._variantName)
                    {
                        MessageBox.Show("Invalid label file: variant names are empty", Properties.Resources.msbTitError);
                        return;
                    }

                    //select variant
                    String ddtFileName = String.Empty;
                    this.Title = DEFAULT_TITLE;
                    // The variant is selected before any label list is read; the label count and
                    // every per-category list tested below are read after this call.
                    this._labelFile.SelectVariant(this._variantName);

                    //check presence of labels
                    if (0 == this._labelFile.Alls.Count)
                    {
                        // Without labels for the variant there is nothing to display, so DDT
                        // linking is not offered.
                        MessageBox.Show("No label found for the variant " + this._variantName, Properties.Resources.msbTitError);
                        return;
                    }

                    //enable load DDT button
                    this.mniLoadDdt.IsEnabled = true;

                    //enable combo box
                    if (0 < this._labelFile.Alls.Where(x => x.IsTemplateLabel == false).Count())
                    {
                        // The "all" item is only ever enabled here. ResetAllDisplay disabled it
                        // before loading, so it stays disabled when every label is a template.
                        this.cmbItLabelAll.IsEnabled = true;
                    }
                    // Each category item is enabled only when its list holds at least one
                    // non-template label and disabled otherwise, so a category made of template
                    // labels alone cannot be chosen from the combo box.
                    if (0 < this._labelFile.Readable.Labels.Where(x => x.IsTemplateLabel == false).Count())
                    {
                        this.cmbItLabelRead.IsEnabled = true;
                    }
                    else
                    {
                        this.cmbItLabelRead.IsEnabled = false;
                    }
                    if (0 < this._labelFile.Writable.Labels.Where(x => x.IsTemplateLabel == false).Count())
                    {
                        this.cmbItLabelWrite.IsEnabled = true;
                    }
                    else
                    {
                        this.cmbItLabelWrite.IsEnabled = false;
                    }
                    if (0 < this._labelFile.IOControl.Labels.Where(x => x.IsTemplateLabel == false).Count())
                    {
                        this.cmbItLabelIoControl.IsEnabled = true;
                    }
                    else
                    {
                        this.cmbItLabelIoControl.IsEnabled = false;
                    }
                    if (0 < this._labelFile.Routine.Labels.Where(x => x.IsTemplateLabel == false).Count())
                    {
                        this.cmbItLabelRoutine.IsEnabled = true;
                    }
                    else
                    {
                        this.cmbItLabelRoutine.IsEnabled = false;
                    }
                    // Scripts labels later bind script links, ordered by status then SubName, in
                    // DisplayLabelInformation.
                    if (0 < this._labelFile.Scripts.Labels.Where(x => x.IsTemplateLabel == false).Count())
                    {
                        this.cmbItLabelScripts.IsEnabled = true;
                    }
                    else
                    {
                        this.cmbItLabelScripts.IsEnabled = false;
                    }
                    if (0 < this._labelFile.SnapShot.Labels.Where(x => x.IsTemplateLabel == false).Count())
                    {
                        this.cmbItLabelSnapshot.IsEnabled = true;
                    }
                    else
                    {
                        this.cmbItLabelSnapshot.IsEnabled = false;
                    }
                    if (0 < this._labelFile.Extended.Labels.Where(x => x.IsTemplateLabel == false).Count())
                    {
                        this.cmbItLabelExtended.IsEnabled = true;
                    }
                    else
                    {
                        this.cmbItLabelExtended.IsEnabled = false;
                    }
                    // Fault labels later bind DTC links to the fault list rather than data links.
                    if (0 < this._labelFile.Fault.Labels.Where(x => x.IsTemplateLabel == false).Count())
                    {
                        this.cmbItLabelFault.IsEnabled = true;
                    }
                    else
                    {
                        this.cmbItLabelFault.IsEnabled = false;
                    }
                    // DCAL labels show no requirement texts when selected; only their link list is
                    // filled.
                    if (0 < this._labelFile.DCAL.Labels.Where(x => x.IsTemplateLabel == false).Count())
                    {
                        this.cmbItLabelDcal.IsEnabled = true;
                    }
                    else
                    {
                        this.cmbItLabelDcal.IsEnabled = false;
                    }
                    if (0 < this._labelFile.DataSaving.Labels.Where(x => x.IsTemplateLabel == false).Count())
                    {
                        this.cmbItLabelDataSaving.IsEnabled = true;
                    }
                    else
                    {
                        this.cmbItLabelDataSaving.IsEnabled = false;
                    }

                    // This flag decides, for every label and link list built later, whether
                    // template entries are shown. With at least one non-template label, templates
                    // are filtered out; when every label is a template, filtering would empty
                    // every list, so templates are kept and a warning is shown instead.
                    if (0 < this._labelFile.Alls.Where(x => x.IsTemplateLabel == false).Count())
                    {
                        this._isAllTemplate = false;
                    }
                    else
                    {
                        MessageBox.Show("All labels are template label." + Environment.NewLine + "Some information could be not present on DDT file", Properties.Resources.msbTitWarning);
                        this._isAllTemplate = true;
                    }

                    //try to determinate the DDT file name.
                    if ((null != this._eculist) && (EcuListLibrary.EcuList.StatusValues.INVALID != this._eculist.Status))
                    {
                        // The ECU list is only consulted when it loaded and its status is not
                        // INVALID; a WARNING status still allows the lookup by variant name.
                        ddtFileName = this._eculist.GetFileName(this._variantName);
                    }
                    // A name found in the ECU list is appended to the local directory constant,
                    // which already ends with a backslash, so a name such as X.xml becomes a full
                    // path inside that directory and the link is tried without asking the user.
                    if (String.Empty != ddtFileName)
                    {
                        //open DDT file
                        this.LinkDDTFile(new FileInfo(DDT2000_LOCAL_DIRECTORY + ddtFileName));
                    }
                    else
                    {
                        // When no file name is known the user is warned and the DDT dialog opens
                        // straight away, filtered on the variant name.
                        MessageBox.Show("Unable to determinate the DDT file name for variant [" + this._variantName + "]." + Environment.NewLine +
                                "Please select a DDT file from 'File' menu"
                                , Properties.Resources.msbTitWarning);

                        // Cancelling this dialog leaves the label file loaded but unlinked; the
                        // Load DDT menu enabled above lets the user try again.
                        this.OpenDdtFileDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Event raise when user is asking to link to a DDT file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LinkDdtFile_Click(object sender, RoutedEventArgs e)
        {
            // The label loader enables the menu item behind this handler once a label file with
            // labels for its variant is loaded, which LinkDDTFile relies on because it calls into
            // _labelFile.
            this.OpenDdtFileDialog();
        }

        /// <summary>
        /// Event raised when user is asking export data to Excel file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MniExport2Excel_Click(object sender, RoutedEventArgs e)
        {
            // Configure open file dialog box
            SaveFileDialog dialog = new SaveFileDialog();
            // Same remembered-folder rule as the other dialogs, under the key of the spreadsheet
            // export folder.
            if (String.Empty != this._appConfig.Get(CONFIG.KEYS.FOLDER_XLS))
            {
                dialog.InitialDirectory = this._appConfig.Get(CONFIG.KEYS.FOLDER_XLS);
            }
            // The default name is the label file name without its extension plus _Export, so
            // Label_X.xml gives Label_X_Export; the save dialog adds the .xlsx extension taken
            // from the filter.
            dialog.FileName = Path.GetFileNameWithoutExtension(this._labelFile.LabelFileInfo.Name) + "_Export"; // Default file name
            dialog.Filter = "Excel file (*.xlsx)|*.xlsx"; // Filter files by extension

            // Show open file dialog box
            Nullable<bool> result = dialog.ShowDialog();

            // Process open file dialog box results
            if (true == result)
            {
                FileInfo fileInfo = new FileInfo(dialog.FileName);
                // The chosen folder is stored before the lock test, so it is kept even when the
                // export is refused.
                this._appConfig.Set(CONFIG.KEYS.FOLDER_XLS, fileInfo.DirectoryName);
                // An existing target that is open elsewhere is not overwritten. IsFileLocked
                // detects this by trying an exclusive open, and the export stops after a message
                // naming the file.
                if ((true == fileInfo.Exists) && (true == this.IsFileLocked(fileInfo)))
                {
                    // The message names the file through a resource format string, and nothing is
                    // written.
                    MessageBox.Show(String.Format(Properties.Resources.msbMsgFileIsUsed, fileInfo.Name), Properties.Resources.msbTitError);
                    return;
                }
                // The tool version is passed to the export together with the target file.
                this._labelFile.ExportToExcel(fileInfo, TOOL_VERSION);

                // GetTypeFromProgID returns null when no COM class is registered under that
                // ProgID; in that case only a confirmation is shown. Otherwise the confirmation
                // also asks whether to open the new file.
                if (null == Type.GetTypeFromProgID("Excel.Application"))
                {
                    MessageBox.Show(Properties.Resources.msbMsgExportDone
                        , Properties.Resources.msbTitInformation);
                }
                else if (MessageBoxResult.Yes == MessageBox.Show(Properties.Resources.msbMsgExportDone
                                                                    + Environment.NewLine
                                                                    + Properties.Resources.msbMsgOpenFile
                        , Properties.Resources.msbTitInformation
                        , MessageBoxButton.YesNo))
                {
                    // Starting a process from a file path opens the file with the application
                    // associated with its extension.
                    System.Diagnostics.Process.Start(fileInfo.FullName);
                }
            }
        }

        /// <summary>
        /// Event raised when user is asking export data to CSV file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MniExport2Csv_Click(object sender, RoutedEventArgs e)
        {
            // Configure open file dialog box
            SaveFileDialog dialog = new SaveFileDialog();
            // Same remembered-folder rule, under the key of the CSV export folder.
            if (String.Empty != this._appConfig.Get(CONFIG.KEYS.FOLDER_CSV))
            {
                dialog.InitialDirectory = this._appConfig.Get(CONFIG.KEYS.FOLDER_CSV);
            }
            // Here the prefix comes first: Label_X.xml gives Export_Label_X, and the dialog adds
            // .csv from the filter.
            dialog.FileName = "Export_" + Path.GetFileNameWithoutExtension(this._labelFile.LabelFileInfo.Name); // Default file name
            dialog.Filter = "CSV file (*.csv)|*.csv"; // Filter files by extension

            // Show open file dialog box
            Nullable<bool> result = dialog.ShowDialog();

            // Process open file dialog box results
            if (true == result)
            {
                FileInfo fileInfo = new FileInfo(dialog.FileName);
                // The folder is stored before the lock test, as in the spreadsheet export.
                this._appConfig.Set(CONFIG.KEYS.FOLDER_CSV, fileInfo.DirectoryName);
                // Same exclusive-open test as the spreadsheet export, stopping before a file that
                // is open elsewhere is overwritten.
                if ((true == fileInfo.Exists) && (true == this.IsFileLocked(fileInfo)))
                {
                    MessageBox.Show(String.Format(Properties.Resources.msbMsgFileIsUsed, fileInfo.Name), Properties.Resources.msbTitError);
                    return;
                }

                // Unlike the spreadsheet export, no tool version is passed.
                this._labelFile.ExportToCsv(fileInfo);

                // The same ProgID test decides whether to offer opening the result, although the
                // file written here is a .csv.
                if (null == Type.GetTypeFromProgID("Excel.Application"))
                {
                    MessageBox.Show(Properties.Resources.msbMsgExportDone
                        , Properties.Resources.msbTitInformation);
                }
                else if (MessageBoxResult.Yes == MessageBox.Show(Properties.Resources.msbMsgExportDone
                                                                    + Environment.NewLine
                                                                    + Properties.Resources.msbMsgOpenFile
                        , Properties.Resources.msbTitInformation
                        , MessageBoxButton.YesNo))
                {
                    // Opens the CSV with the application associated with the .csv extension.
                    System.Diagnostics.Process.Start(fileInfo.FullName);
                }
            }
        }

        /// <summary>
        /// Event raised when user is asking to load base labels
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoadBaseLabels_Click(object sender, RoutedEventArgs e)
        {
            // Retries the base label load; once it succeeds LoadBaseLabels disables this menu
            // item.
            this.LoadBaseLabels();
        }

        /// <summary>
        /// Event triggered whee user clik on menu item 'About label file'
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AboutLabelFile_Click(object sender, RoutedEventArgs e)
        {
            String msg;
            // Without a loaded label file there is no admin data to show, so a fixed text is used.
            if (this._labelFile == null)
            {
                msg = "No label file load";
            }
            else
            {
                // ToString of the admin data supplies the whole text of the dialog.
                msg = this._labelFile.AdminData.ToString();
            }
            MessageBox.Show(msg, "Label File Information");
        }

        /// <summary>
        /// Event triggered whee user clik on menu item 'About ECU list'
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AboutEcuListFile_Click(object sender, RoutedEventArgs e)
        {
            // The null-conditional and null-coalescing operators treat a list that never loaded as
            // INVALID, so the stored exception text is shown as an error. An OK status matches no
            // case, and then nothing is displayed.
            switch (this._eculist?.Status ?? EcuListLibrary.EcuList.StatusValues.INVALID)
            {
                case EcuListLibrary.EcuList.StatusValues.WARNING:
                    // Warnings are shown with the warning title; start-up never shows them.
                    MessageBox.Show(this._ecuListMessages, Properties.Resources.msbTitEcuListWarnings);
                    break;
                case EcuListLibrary.EcuList.StatusValues.INVALID:
                    // Errors, including the exception text stored when loading threw.
                    MessageBox.Show(this._ecuListMessages, Properties.Resources.msbTitEcuListErrors);
                    break;
            }
        }

        /// <summary>
        /// Event triggered whee user clik on menu item 'About base labels'
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AboutBaseLabels_Click(object sender, RoutedEventArgs e)
        {
            // The constructor sets _baseLabels before this handler can run, so the status is read
            // without a null check.
            switch (this._baseLabels.Status)
            {
                case BaseLabelsLibrary.BaseLabels.StatusValues.DISCONNECTED:
                    // A disconnected status only reports the error; the Load base labels menu
                    // stays enabled for another try.
                    MessageBox.Show(Properties.Resources.ERR_centralBaseLabelDisconnected, Properties.Resources.msbTitError);
                    break;
                case BaseLabelsLibrary.BaseLabels.StatusValues.DUPLICATED:
                    // The warning text is followed by one duplicated name per line, so duplicates
                    // A and B give the warning, then A, then B.
                    String war = Properties.Resources.WAR_labelDuplicated;
                    foreach (String dupLabelName in this._baseLabels.DuplicatedLabels)
                    {
                        war += Environment.NewLine;
                        war += dupLabelName;
                    }
                    MessageBox.Show(war, Properties.Resources.msbTitWarning);
                    break;
                case BaseLabelsLibrary.BaseLabels.StatusValues.OK:
                    // Counts per category use HasFlag, so a reference label whose category holds
                    // several flags is counted in each of them and the lines can add up to more
                    // than the number of labels. The display names map to flags as written:
                    // Snapshot counts ReadMemory, Fault counts FailureType and DCAL counts
                    // LocalIdentifier.
                    MessageBox.Show(Properties.Resources.msbMsgBaseLabelsNoProblem
                        + Environment.NewLine
                        + String.Format(Properties.Resources.msbMsgNbLabel, "Readable", this._baseLabels.RefLabels.Where(x => x.Category.HasFlag(BaseLabelsLibrary.RefLabel.Categories.ReadData)).Count()) + Environment.NewLine
                        + String.Format(Properties.Resources.msbMsgNbLabel, "Writable", this._baseLabels.RefLabels.Where(x => x.Category.HasFlag(BaseLabelsLibrary.RefLabel.Categories.WriteData)).Count()) + Environment.NewLine
                        + String.Format(Properties.Resources.msbMsgNbLabel, "IOControl", this._baseLabels.RefLabels.Where(x => x.Category.HasFlag(BaseLabelsLibrary.RefLabel.Categories.InputOutputControl)).Count()) + Environment.NewLine
                        + String.Format(Properties.Resources.msbMsgNbLabel, "Routine", this._baseLabels.RefLabels.Where(x => x.Category.HasFlag(BaseLabelsLibrary.RefLabel.Categories.Routine)).Count()) + Environment.NewLine
                        + String.Format(Properties.Resources.msbMsgNbLabel, "Scripts", this._baseLabels.RefLabels.Where(x => x.Category.HasFlag(BaseLabelsLibrary.RefLabel.Categories.Scripts)).Count()) + Environment.NewLine
                        + String.Format(Properties.Resources.msbMsgNbLabel, "Snapshot", this._baseLabels.RefLabels.Where(x => x.Category.HasFlag(BaseLabelsLibrary.RefLabel.Categories.ReadMemory)).Count()) + Environment.NewLine
                        + String.Format(Properties.Resources.msbMsgNbLabel, "Extended", this._baseLabels.RefLabels.Where(x => x.Category.HasFlag(BaseLabelsLibrary.RefLabel.Categories.Extended)).Count()) + Environment.NewLine
                        + String.Format(Properties.Resources.msbMsgNbLabel, "Fault", this._baseLabels.RefLabels.Where(x => x.Category.HasFlag(BaseLabelsLibrary.RefLabel.Categories.FailureType)).Count()) + Environment.NewLine
                        + String.Format(Properties.Resources.msbMsgNbLabel, "DCAL", this._baseLabels.RefLabels.Where(x => x.Category.HasFlag(BaseLabelsLibrary.RefLabel.Categories.LocalIdentifier)).Count()) + Environment.NewLine
                        + String.Format(Properties.Resources.msbMsgNbLabel, "DataSaving", this._baseLabels.RefLabels.Where(x => x.Category.HasFlag(BaseLabelsLibrary.RefLabel.Categories.DataSaving)).Count())
                        , Properties.Resources.msbTitInformation);
                    break;
            }
        }

        /// <summary>
        /// Load  base labels from central library
        /// </summary>
        private void LoadBaseLabels()
        {
            // A new BaseLabels instance replaces the previous one; its status is read right after
            // construction, so the constructor is what connects and loads.
            this._baseLabels = new BaseLabelsLibrary.BaseLabels();
            switch (this._baseLabels.Status)
            {
                // Only a clean load disables the Load base labels menu; DUPLICATED and
                // DISCONNECTED leave it enabled so the load can be tried again.
                case BaseLabelsLibrary.BaseLabels.StatusValues.OK:
                    //Disable menu 'Load base labels'
                    this.mniLoadBaseLabels.IsEnabled = false;

                    //warn user when connection was lost during load data label file.
                    if ((null != this._labelFile) && (false == this._labelFile.IsBaseLabelConnectedDuringLoading))
                    {
                        // A label file read while the base labels were disconnected keeps that
                        // flag after a later successful load, so the user is warned here, and
                        // UpdateMainWindowBackGround does not turn the background white for that
                        // file.
                        MessageBox.Show(Properties.Resources.ERR_centralBaseLabelWasDisconnected, Properties.Resources.msbTitWarning);
                    }
                    break;
                case BaseLabelsLibrary.BaseLabels.StatusValues.DUPLICATED:
                    // Duplicates are only announced here; the names themselves are listed by the
                    // About base labels menu.
                    MessageBox.Show(Properties.Resources.WAR_labelDuplicated, Properties.Resources.msbTitWarning);
                    break;
                case BaseLabelsLibrary.BaseLabels.StatusValues.DISCONNECTED:
                    MessageBox.Show(Properties.Resources.ERR_centralBaseLabelDisconnected, Properties.Resources.msbTitError);
                    break;
            }

            //Change background color
            this.UpdateMainWindowBackGround();
        }

        /// <summary>
        /// Open file dialog
        /// </summary>
        private void OpenDdtFileDialog()
        {
            // Configure open file dialog box
            OpenFileDialog dialog = new OpenFileDialog();
            // Same remembered-folder rule, under the key of the DDT folder.
            if (String.Empty != this._appConfig.Get(CONFIG.KEYS.FOLDER_DDT))
            {
                dialog.InitialDirectory = this._appConfig.Get(CONFIG.KEYS.FOLDER_DDT);
            }
            // The variant name pre-fills the file name box.
            dialog.FileName = this._variantName; // Default file name
            // The filter pattern is the variant name followed by *.xml, so with variant ABC only
            // files whose names start with ABC and end with .xml are listed.
            dialog.Filter = "DDT files (*.xml)|" + this._variantName + "*.xml"; // Filter files by extension
            dialog.Multiselect = false;

            // Show open file dialog box
            Nullable<bool> result = dialog.ShowDialog();

            // Process open file dialog box results
            if (true == result)
            {
                // Open document
                FileInfo ddtFileInfo = new FileInfo(dialog.FileName);
                // The folder is stored before linking, so it is kept even when the link fails.
                this._appConfig.Set(CONFIG.KEYS.FOLDER_DDT, ddtFileInfo.DirectoryName);
                // LinkDDTFile reports the outcome itself through message boxes.
                this.LinkDDTFile(ddtFileInfo);
            }
        }

        /// <summary>
        /// link the label file to a ddt file
        /// </summary>
        /// <param name="ddtFileInfo">ddt file</param>
        private Boolean LinkDDTFile(FileInfo ddtFileInfo)
        {
            // Stays false for every status except OK.
            Boolean ret = false;
            // The wait cursor and the progress title cover the link call and are restored after
            // the switch whatever the status.
            Mouse.OverrideCursor = Cursors.Wait;
            this.Title = "Loading DDT file " + ddtFileInfo.Name;
            // The label file links the DDT file to its selected variant and returns one status.
            // Each failure case only shows a message and leaves the controls as they were, so the
            // Load DDT menu stays available for another file.
            switch (this._labelFile.LinkDdtFile(ddtFileInfo))
            {
                case LabelFileLibrary.LabelFile.DdtLinkStatusValues.UNABLE_OPEN_FILE:
                    MessageBox.Show("Unable to found DDT file [" + ddtFileInfo.FullName + "].", Properties.Resources.msbTitError);
                    break;
                case LabelFileLibrary.LabelFile.DdtLinkStatusValues.UNABLE_TO_READ_FILE:
                    MessageBox.Show("DDT file [" + ddtFileInfo.FullName + "] is neither a valid xml file nor a DDT file.", Properties.Resources.msbTitError);
                    break;
                case LabelFileLibrary.LabelFile.DdtLinkStatusValues.INVALID_FILE:
                    MessageBox.Show("Invalid DDT file [" + ddtFileInfo.FullName + "].", Properties.Resources.msbTitError);
                    break;
                case LabelFileLibrary.LabelFile.DdtLinkStatusValues.DDT_ECU_NOT_FOUND:
                    MessageBox.Show("No variant match with ECU name of DDT file [" + ddtFileInfo.Name + "]", Properties.Resources.msbTitError);
                    break;
                case LabelFileLibrary.LabelFile.DdtLinkStatusValues.ECU_NAME_NOT_MATCH:
                    MessageBox.Show("The ECU name of DDT file does not match with label file variant name [" + this._variantName + "].", Properties.Resources.msbTitError);
                    break;
                case LabelFileLibrary.LabelFile.DdtLinkStatusValues.UNEXPECTED_ERROR:
                    MessageBox.Show("Unexpected error during loading DDT file [" + ddtFileInfo.FullName + "].", Properties.Resources.msbTitError);
                    break;
                // Only a successful link updates the DDT fields, enables the label-type combo box
                // and export, and fills the label list.
                case LabelFileLibrary.LabelFile.DdtLinkStatusValues.OK:
                    //DDT file status
                    this.tbDdtFileName.Text = ddtFileInfo.Name;
                    // White text is used with both backgrounds chosen below.
                    this.tbDdtFileName.Foreground = Brushes.White;
                    // Green marks a file taken from the fixed local directory, red any other
                    // location, such as a file picked elsewhere in the dialog. StartsWith here is
                    // a case-sensitive, culture-sensitive comparison, so the same directory
                    // spelled with another letter case, for example a lower-case drive letter, is
                    // shown red.
                    if (ddtFileInfo.FullName.StartsWith(DDT2000_LOCAL_DIRECTORY))
                    {
                        this.tbDdtFileName.Background = Brushes.Green;
                    }
                    else
                    {
                        this.tbDdtFileName.Background = Brushes.Red;
                    }

                    // The ECU name shown is the one the selected variant reports once the link has
                    // succeeded.
                    this.tbEcuName.Text = this._labelFile.SelectedVariant.DdtEcuName;

                    //disable linkDDT button
                    this.mniLoadDdt.IsEnabled = false;

                    //enabled labels list
                    this.cmbLabelType.IsEnabled = true;

                    //display label list
                    this.cmbItLabelAll.IsSelected = false;
                    // Setting IsSelected to true on an item that is already selected changes
                    // nothing, so the item is deselected first; the pair makes the selection
                    // change and CmbLabelType_SelectionChanged rebuilds the label list from the
                    // newly linked file.
                    this.cmbItLabelAll.IsSelected = true; /* it will forced lacel list selection changed event */

                    //enable export menu
                    this.mniExport.IsEnabled = true;

                    MessageBox.Show("Successfully loading DDT file [" + ddtFileInfo.FullName + "].", Properties.Resources.msbTitInformation);
                    ret = true;
                    break;
            }
            // Reached after every status, so the cursor and the title never stay in their busy
            // state.
            Mouse.OverrideCursor = null;
            this.Title = DEFAULT_TITLE;
            return ret;
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Event when user is selecting a label type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmbLabelType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // reset sorting selection
            this._sortLabelSelection.Reset();
            // Every label list is built ordered by status first, so the sort state records the
            // Status column as current. A first click on the Status header is then taken as a
            // repeat and toggles the direction instead of starting at Ascending.
            this._sortLabelSelection.PreviousSortSelection = Columns.Tags.LabelList.Status;

            // Exactly one branch runs, chosen by the selected item; when no item is selected the
            // list keeps its previous source.
            if (this.cmbItLabelAll.IsSelected == true)
            {
                if (this._isAllTemplate == true)
                {
                    // Template labels kept: every label is a template here, and filtering would
                    // leave an empty list. The "all" list orders by status, then type, then name.
                    this.lvLabels.ItemsSource = this._labelFile.Alls
                                        .OrderBy(x => x.Status)
                                        .ThenBy(x => x.Type)
                                        .ThenBy(x => x.Name);
                }
                else
                {
                    // Template labels filtered out, with the same status, type, name order.
                    this.lvLabels.ItemsSource = this._labelFile.Alls.Where(x => x.IsTemplateLabel == false)
                                    .OrderBy(x => x.Status)
                                    .ThenBy(x => x.Type)
                                    .ThenBy(x => x.Name);
                }
            }

            else if (this.cmbItLabelRead.IsSelected == true)
            {
                // Each category list follows the same template rule but orders only by status,
                // then name. The LINQ queries are deferred, so the label collections are read when
                // the list view enumerates them.
                if (this._isAllTemplate == true)
                {
                    this.lvLabels.ItemsSource = this._labelFile.Readable.Labels
                                                        .OrderBy(x => x.Status)
                                                        .ThenBy(x => x.Name);
                }
                else
                {
                    this.lvLabels.ItemsSource = this._labelFile.Readable.Labels.Where(x => x.IsTemplateLabel == false)
                                                        .OrderBy(x => x.Status)
                                                        .ThenBy(x => x.Name);
                }
            }
            else if (this.cmbItLabelWrite.IsSelected == true)
            {
                if (this._isAllTemplate == true)
                {
                    this.lvLabels.ItemsSource = this._labelFile.Writable.Labels
                                                        .OrderBy(x => x.Status)
                                                        .ThenBy(x => x.Name);
                }
                else
                {
                    this.lvLabels.ItemsSource = this._labelFile.Writable.Labels.Where(x => x.IsTemplateLabel == false)
                                                        .OrderBy(x => x.Status)
                                                        .ThenBy(x => x.Name);
                }
            }
            else if (this.cmbItLabelIoControl.IsSelected == true)
            {
                if (this._isAllTemplate == true)
                {
                    this.lvLabels.ItemsSource = this._labelFile.IOControl.Labels
                                                        .OrderBy(x => x.Status)
                                                        .ThenBy(x => x.Name);
                }
                else
                {
                    this.lvLabels.ItemsSource = this._labelFile.IOControl.Labels.Where(x => x.IsTemplateLabel == false)
                                                        .OrderBy(x => x.Status)
                                                        .ThenBy(x => x.Name);
                }
            }
            else if (this.cmbItLabelRoutine.IsSelected == true)
            {
                if (this._isAllTemplate == true)
                {
                    this.lvLabels.ItemsSource = this._labelFile.Routine.Labels
                                                        .OrderBy(x => x.Status)
                                                        .ThenBy(x => x.Name);
                }
                else
                {
                    this.lvLabels.ItemsSource = this._labelFile.Routine.Labels.Where(x => x.IsTemplateLabel == false)
                                                        .OrderBy(x => x.Status)
                                                        .ThenBy(x => x.Name);
                }
            }
            else if (this.cmbItLabelScripts.IsSelected == true)
            {
                if (this._isAllTemplate == true)
                {
                    this.lvLabels.ItemsSource = this._labelFile.Scripts.Labels
                                                        .OrderBy(x => x.Status)
                                                        .ThenBy(x => x.Name);
                }
                else
                {
                    this.lvLabels.ItemsSource = this._labelFile.Scripts.Labels.Where(x => x.IsTemplateLabel == false)
                                                        .OrderBy(x => x.Status)
                                                        .ThenBy(x => x.Name);
                }
            }
            else if (this.cmbItLabelSnapshot.IsSelected == true)
            {
                if (this._isAllTemplate == true)
                {
                    this.lvLabels.ItemsSource = this._labelFile.SnapShot.Labels
                                                        .OrderBy(x => x.Status)
                                                        .ThenBy(x => x.Name);
                }
                else
                {
                    this.lvLabels.ItemsSource = this._labelFile.SnapShot.Labels.Where(x => x.IsTemplateLabel == false)
                                                        .OrderBy(x => x.Status)
                                                        .ThenBy(x => x.Name);
                }
            }
            else if (this.cmbItLabelExtended.IsSelected == true)
            {
                if (this._isAllTemplate == true)
                {
                    this.lvLabels.ItemsSource = this._labelFile.Extended.Labels
                                                        .OrderBy(x => x.Status)
                                                        .ThenBy(x => x.Name);
                }
                else
                {
                    this.lvLabels.ItemsSource = this._labelFile.Extended.Labels.Where(x => x.IsTemplateLabel == false)
                                                        .OrderBy(x => x.Status)
                                                        .ThenBy(x => x.Name);
                }
            }
            else if (this.cmbItLabelFault.IsSelected == true)
            {
                if (this._isAllTemplate == true)
                {
                    this.lvLabels.ItemsSource = this._labelFile.Fault.Labels
                                                    .OrderBy(x => x.Status)
                                                    .ThenBy(x => x.Name);
                }
                else
                {
                    this.lvLabels.ItemsSource = this._labelFile.Fault.Labels.Where(x => x.IsTemplateLabel == false)
                                                    .OrderBy(x => x.Status)
                                                    .ThenBy(x => x.Name);
                }
            }
            else if (this.cmbItLabelDcal.IsSelected == true)
            {
                if (this._isAllTemplate == true)
                {
                    this.lvLabels.ItemsSource = this._labelFile.DCAL.Labels
                                                        .OrderBy(x => x.Status)
                                                        .ThenBy(x => x.Name);
                }
                else
                {
                    this.lvLabels.ItemsSource = this._labelFile.DCAL.Labels.Where(x => x.IsTemplateLabel == false)
                                                        .OrderBy(x => x.Status)
                                                        .ThenBy(x => x.Name);
                }
            }
            else if (this.cmbItLabelDataSaving.IsSelected == true)
            {
                if (this._isAllTemplate == true)
                {
                    this.lvLabels.ItemsSource = this._labelFile.DataSaving.Labels
                                                        .OrderBy(x => x.Status)
                                                        .ThenBy(x => x.Name);
                }
                else
                {
                    this.lvLabels.ItemsSource = this._labelFile.DataSaving.Labels.Where(x => x.IsTemplateLabel == false)
                                                        .OrderBy(x => x.Status)
                                                        .ThenBy(x => x.Name);
                }
            }
            // Refresh makes the view enumerate its source again, so the list reflects the query
            // just assigned.
            this.lvLabels.Items.Refresh();
            // Selecting the first row raises LvLabels_SelectionChanged, which fills the
            // requirement and link panes for that label.
            this.lvLabels.SelectedItem = this.lvLabels.Items[0];
            // Focus and scrolling put the selected first row in view and give the list keyboard
            // control.
            this.lvLabels.Focus();
            this.lvLabels.ScrollIntoView(this.lvLabels.SelectedItem);
            // UpdateLayout forces a layout pass so the scroll position is applied before the
            // handler returns.
            this.lvLabels.UpdateLayout();
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Event when user select a label
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LvLabels_SelectionChanged(object sender, RoutedEventArgs e)
        {
            // The as-cast gives null when nothing is selected, for example after ClearDisplay
            // unbinds the list.
            LabelFileLibrary.Label sel = this.lvLabels.SelectedItem as LabelFileLibrary.Label;
            // Panes are cleared before every display, so the grids and link lists of a label of
            // another type do not stay visible.
            this.ClearLabelInformation();
            if (sel != null)
            {
                this.DisplayLabelInformation(sel);
            }
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Event when user is selecting a data request link
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LvLinkDataRequest_Click(object sender, RoutedEventArgs e)
        {
            // A click that leaves no row selected gives null, and the detail grid then keeps its
            // content.
            LabelFileLibrary.LinkDataRequest sel = (sender as ListView).SelectedItem as LabelFileLibrary.LinkDataRequest;
            if (sel != null)
            {
                this.DisplayDataLinkInformation(sel);
            }
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// Event when user is selecting a request data link
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LvLinkRequestData_Click(object sender, RoutedEventArgs e)
        {
            // The request-data list holds the same LinkDataRequest items as the data-request list,
            // so both share DisplayDataLinkInformation.
            LabelFileLibrary.LinkDataRequest sel = (sender as ListView).SelectedItem as LabelFileLibrary.LinkDataRequest;
            if (sel != null)
            {
                this.DisplayDataLinkInformation(sel);
            }
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Event when user is selecting a fault data link
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LvLinkFault_Click(object sender, RoutedEventArgs e)
        {
            // Fault list rows are DataLink_Ft items with their own detail grid.
            LabelFileLibrary.DataLink_Ft sel = (sender as ListView).SelectedItem as LabelFileLibrary.DataLink_Ft;
            if (sel != null)
            {
                this.DisplayFaultLinkInformation(sel);
            }
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Event when user is selecting a script data link
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LvLinkScripts_Click(object sender, RoutedEventArgs e)
        {
            // Script list rows are RQLink_Sc items.
            LabelFileLibrary.RQLink_Sc sel = (sender as ListView).SelectedItem as LabelFileLibrary.RQLink_Sc;
            if (sel != null)
            {
                this.DisplayRqLinkScriptsInformation(sel);
            }
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// Event when user is selecting a dcal data link
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LvLinkDcal_Click(object sender, RoutedEventArgs e)
        {
            // DCAL list rows are DataLink_Dc items, whose grid shows read and write short names.
            LabelFileLibrary.DataLink_Dc sel = (sender as ListView).SelectedItem as LabelFileLibrary.DataLink_Dc;
            if (sel != null)
            {
                this.DisplayDcalLinkInformation(sel);
            }
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// Event when user is selecting a data saving link
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LvLinkDataSaving_Click(object sender, RoutedEventArgs e)
        {
            LabelFileLibrary.DataLink_Ds sel = (sender as ListView).SelectedItem as LabelFileLibrary.DataLink_Ds;
            if (sel != null)
            {
                this.DisplayDataSavingLinkInformation(sel);
            }
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// Reset all display
        /// </summary>
        private void ResetAllDisplay()
        {
            //disable combo box
            this.cmbLabelType.IsEnabled = false;
            // Every label-type item is disabled; the loader enables again only those whose lists
            // hold non-template labels.
            this.cmbItLabelAll.IsEnabled = false;
            this.cmbItLabelRead.IsEnabled = false;
            this.cmbItLabelWrite.IsEnabled = false;
            this.cmbItLabelIoControl.IsEnabled = false;
            this.cmbItLabelRoutine.IsEnabled = false;
            this.cmbItLabelScripts.IsEnabled = false;
            this.cmbItLabelSnapshot.IsEnabled = false;
            this.cmbItLabelExtended.IsEnabled = false;
            this.cmbItLabelFault.IsEnabled = false;
            this.cmbItLabelDcal.IsEnabled = false;
            this.cmbItLabelDataSaving.IsEnabled = false;

            //reset combo box selection
            this.cmbLabelType.SelectionChanged -= CmbLabelType_SelectionChanged;
            // The selection handler is detached while the items are deselected, because it reads
            // _labelFile, which the label loader has just set to null.
            this.cmbItLabelAll.IsSelected = false;
            this.cmbItLabelRead.IsSelected = false;
            this.cmbItLabelWrite.IsSelected = false;
            this.cmbItLabelIoControl.IsSelected = false;
            this.cmbItLabelRoutine.IsSelected = false;
            this.cmbItLabelScripts.IsSelected = false;
            this.cmbItLabelSnapshot.IsSelected = false;
            this.cmbItLabelExtended.IsSelected = false;
            this.cmbItLabelFault.IsSelected = false;
            this.cmbItLabelDcal.IsSelected = false;
            this.cmbItLabelDataSaving.IsSelected = false;
            // Reattached so later selections, including the one LinkDDTFile forces, rebuild the
            // label list.
            this.cmbLabelType.SelectionChanged += CmbLabelType_SelectionChanged;

            //rest display
            this.ClearDisplay();
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Clear general information display
        /// </summary>
        private void ClearDisplay()
        {
            //clear labels list
            this.lvLabels.ItemsSource = null;

            this.tbLabelFileName.Text = String.Empty;
            this.tbVariantName.Text = String.Empty;
            this.tbEcuName.Text = String.Empty;
            this.tbDdtFileName.Text = String.Empty;
            // Background and text colours set by a successful DDT link are put back to neutral.
            this.tbDdtFileName.Background = Brushes.White;
            this.tbDdtFileName.Foreground = Brushes.Black;

            //clear labels information
            this.ClearLabelInformation();
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Clear all label information
        /// </summary>
        private void ClearLabelInformation()
        {
            this.tbLabelSelected.Text = String.Empty;
            this.tbLabelDescription.Text = String.Empty;
            this.tbBaseLabelStatus.Text = String.Empty;
            // Colour and weight set for the base label status by DisplayLabelInformation are
            // reset, so a red bold status does not carry over to the next label.
            this.tbBaseLabelStatus.Foreground = Brushes.Black;
            this.tbBaseLabelStatus.FontWeight = FontWeights.Normal;

            //clear labels link info
            this.gdLabelRequirements.Visibility = Visibility.Hidden;
            // Requirement grids are hidden and their texts emptied. DisplayLabelInformation shows
            // them again for every type it handles except Dc, and shows the group and mandatory
            // grid only for Ds.
            this.tbLabelRequirementName.Text = String.Empty;
            this.tbLabelRequirementComment.Text = String.Empty;
            // Each pair of columns gets equal star widths of one share each, so the two columns
            // split the row in half.
            this.clLabelRequirementName.Width = new GridLength(1, GridUnitType.Star);
            this.clLabelRequirementComment.Width = new GridLength(1, GridUnitType.Star);
            this.gdLabelRequirementConstraintsConformity.Visibility = Visibility.Hidden;
            this.tbLabelRequirementConstraints.Text = String.Empty;
            this.tbLabelRequirementConformity.Text = String.Empty;
            this.clLabelRequirementConstraint.Width = new GridLength(1, GridUnitType.Star);
            this.clLabelRequirementConformity.Width = new GridLength(1, GridUnitType.Star);
            this.gdLabelRequirementGroupMandatory.Visibility = Visibility.Hidden;
            this.tbLabelRequirementGroup.Text = String.Empty;
            this.tbLabelRequirementMandatory.Text = String.Empty;
            this.clLabelRequirementGroup.Width = new GridLength(1, GridUnitType.Star);
            this.clLabelRequirementMandatory.Width = new GridLength(1, GridUnitType.Star);

            //clear data link info
            this.lvLinkDataRequest.Visibility = Visibility.Hidden;
            // Every link list is hidden and unbound; DisplayLabelInformation binds and shows at
            // most one of them, and only when it has rows.
            this.lvLinkDataRequest.ItemsSource = null;
            this.lvLinkRequestData.Visibility = Visibility.Hidden;
            this.lvLinkRequestData.ItemsSource = null;
            this.lvLinkFault.Visibility = Visibility.Hidden;
            this.lvLinkFault.ItemsSource = null;
            this.lvLinkScripts.Visibility = Visibility.Hidden;
            this.lvLinkScripts.ItemsSource = null;
            this.lvLinkDcal.Visibility = Visibility.Hidden;
            this.lvLinkDcal.ItemsSource = null;
            this.lvLinkDataSaving.Visibility = Visibility.Hidden;
            this.lvLinkDataSaving.ItemsSource = null;

            //clear data link
            this.ClearDataLinkInformation();
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Clear all link information
        /// </summary>
        private void ClearDataLinkInformation()
        {
            this.tbSelectedDataLink.Text = String.Empty;
            this.tbSelectedDataLinkStatus.Text = String.Empty;
            // Green is the default status colour; each link display method turns it red when its
            // link status is not OK.
            this.tbSelectedDataLinkStatus.Foreground = Brushes.Green;

            // Text boxes of every detail grid are emptied, so a grid shown later starts blank
            // apart from what its display method fills.
            this.tbLinkDataRequestDefaultValue.Text = String.Empty;
            this.tbLinkDataRequestOperator.Text = String.Empty;
            this.tbLinkDataRequestConstraints.Text = String.Empty;
            this.tbLinkDataRequestConformity.Text = String.Empty;
            this.tbLinkDataRequestShortName.Text = String.Empty;
            this.tbLinkFaultConstraints.Text = String.Empty;
            this.tbLinkFaultConformity.Text = String.Empty;
            this.tbLinkFaultShortName.Text = String.Empty;
            this.tbLinkDataCalDefaultValue.Text = String.Empty;
            this.tbLinkDataCalForcedValue.Text = String.Empty;
            this.tbLinkDataCalSnRead.Text = String.Empty;
            this.tbLinkDataCalSnWrite.Text = String.Empty;
            this.tbLinkDataSavingShortName.Text = String.Empty;

            // All detail grids are hidden; each link display method then makes exactly one
            // visible.
            this.gdDataLinkInfo.Visibility = Visibility.Hidden;
            this.gdLinkFault.Visibility = Visibility.Hidden;
            this.gdLinkScripts.Visibility = Visibility.Hidden;
            this.gdLinkDataCal.Visibility = Visibility.Hidden;
            this.gdLinkDataSaving.Visibility = Visibility.Hidden;
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Display detailed information of selected label
        /// </summary>
        /// <param name="label">selected labels</param>
        private void DisplayLabelInformation(LabelFileLibrary.Label label)
        {
            this.tbLabelSelected.Text = label.Name;
            this.tbLabelDescription.Text = label.Description;
            this.tbBaseLabelStatus.Text = label.BaseLabelStatusMessage;
            // The link sort state is reset for each label, because the link list it sorts changes
            // with the label type.
            this._sortLinkSelection.Reset();

            // Status colours: DOC_ONLY is orange and bold; UNKNOWNED, CATEGORY_MISMATCH and
            // DISCONNECTED_BASE_LABELS_MISSING are red and bold; any other status is green at the
            // normal weight left by ClearLabelInformation.
            switch (label.ReferenceLabelStatus)
            {
                case BaseLabelsLibrary.BaseLabels.ReferenceLabelStatusValues.DOC_ONLY:
                    this.tbBaseLabelStatus.FontWeight = FontWeights.Bold;
                    this.tbBaseLabelStatus.Foreground = Brushes.Orange;
                    break;
                case BaseLabelsLibrary.BaseLabels.ReferenceLabelStatusValues.UNKNOWNED:
                    this.tbBaseLabelStatus.FontWeight = FontWeights.Bold;
                    this.tbBaseLabelStatus.Foreground = Brushes.Red;
                    break;
                case BaseLabelsLibrary.BaseLabels.ReferenceLabelStatusValues.CATEGORY_MISMATCH:
                    this.tbBaseLabelStatus.FontWeight = FontWeights.Bold;
                    this.tbBaseLabelStatus.Foreground = Brushes.Red;
                    break;
                case BaseLabelsLibrary.BaseLabels.ReferenceLabelStatusValues.DISCONNECTED_BASE_LABELS_MISSING:
                    this.tbBaseLabelStatus.FontWeight = FontWeights.Bold;
                    this.tbBaseLabelStatus.Foreground = Brushes.Red;
                    break;
                default:
                    this.tbBaseLabelStatus.Foreground = Brushes.Green;
                    break;
            }

            // The type code selects the label class and the link list. Each case casts the label,
            // points the link sort state at the Status tag of its list, fills the requirement
            // texts, binds the links under the _isAllTemplate rule, then selects and shows the
            // first link. A code without a case leaves every pane cleared.
            switch (label.Type)
            {
                case "Rd":
                    // Rd labels are cast to Label_Rd and use the data-request list.
                    LabelFileLibrary.Label_Rd rd = label as LabelFileLibrary.Label_Rd;

                    //set sort reference
                    this._sortLinkSelection.PreviousSortSelection = Columns.Tags.LinkDataRequest.Status;

                    //diplay requirement
                    this.tbLabelRequirementName.Text = rd.Requirement.Name;
                    this.tbLabelRequirementComment.Text = rd.Requirement.Comment;
                    this.tbLabelRequirementConstraints.Text = rd.Requirement.Constraints;
                    this.tbLabelRequirementConformity.Text = rd.Requirement.Conformity;
                    this.gdLabelRequirementConstraintsConformity.Visibility = Visibility.Visible;
                    this.gdLabelRequirements.Visibility = Visibility.Visible;

                    //display link
                    if (this._isAllTemplate == true)
                    {
                        // Template links kept only when all labels are templates. Links are
                        // ordered by status, then data link, then request link, the same keys the
                        // Status header of this list applies in
                        // LvLinkDataRequestColumnHeader_Click.
                        this.lvLinkDataRequest.ItemsSource = rd.SelectedVariantDataLinks
                                                            .OrderBy(x => x.StatusOkKo)
                                                            .ThenBy(x => x.DDTLink)
                                                            .ThenBy(x => x.DDTRQLink);
                    }
                    else
                    {
                        // With non-template labels present, template links are filtered out as
                        // well.
                        this.lvLinkDataRequest.ItemsSource = rd.SelectedVariantDataLinks.Where(x => x.IsTemplateDataLink == false)
                                                            .OrderBy(x => x.StatusOkKo)
                                                            .ThenBy(x => x.DDTLink)
                                                            .ThenBy(x => x.DDTRQLink);
                    }
                    this.lvLinkDataRequest.Items.Refresh();
                    // An empty link list, for example when every link of the label is a template
                    // while templates are hidden, stays hidden and no link detail is shown.
                    if (this.lvLinkDataRequest.Items.Count > 0)
                    {
                        // List2Sort is pointed at the visible list, so the link header handlers
                        // sort this list.
                        this._sortLinkSelection.List2Sort = this.lvLinkDataRequest;
                        // The first link is selected and its details filled by a direct call, so
                        // the detail grid shows without a click.
                        this.lvLinkDataRequest.SelectedItem = this.lvLinkDataRequest.Items[0];
                        this.DisplayDataLinkInformation(this.lvLinkDataRequest.SelectedItem as LabelFileLibrary.LinkDataRequest);
                        this.lvLinkDataRequest.Visibility = Visibility.Visible;
                    }
                    break;
                case "Wt":
                    // Wt labels are cast to Label_Wt and share the data-request list and its
                    // ordering.
                    LabelFileLibrary.Label_Wt wt = label as LabelFileLibrary.Label_Wt;

                    //set sort reference
                    this._sortLinkSelection.PreviousSortSelection = Columns.Tags.LinkDataRequest.Status;

                    //diplay requirement
                    this.tbLabelRequirementName.Text = wt.Requirement.Name;
                    this.tbLabelRequirementComment.Text = wt.Requirement.Comment;
                    this.tbLabelRequirementConstraints.Text = wt.Requirement.Constraints;
                    this.tbLabelRequirementConformity.Text = wt.Requirement.Conformity;
                    this.gdLabelRequirementConstraintsConformity.Visibility = Visibility.Visible;
                    this.gdLabelRequirements.Visibility = Visibility.Visible;

                    //display link
                    if (this._isAllTemplate == true)
                    {
                        this.lvLinkDataRequest.ItemsSource = wt.SelectedVariantDataLinks
                                                        .OrderBy(x => x.StatusOkKo)
                                                        .ThenBy(x => x.DDTLink)
                                                        .ThenBy(x => x.DDTRQLink);
                    }
                    else
                    {
                        this.lvLinkDataRequest.ItemsSource = wt.SelectedVariantDataLinks.Where(x => x.IsTemplateDataLink == false)
                                                        .OrderBy(x => x.StatusOkKo)
                                                        .ThenBy(x => x.DDTLink)
                                                        .ThenBy(x => x.DDTRQLink);
                    }
                    this.lvLinkDataRequest.Items.Refresh();
                    if (this.lvLinkDataRequest.Items.Count > 0)
                    {
                        this._sortLinkSelection.List2Sort = this.lvLinkDataRequest;
                        this.lvLinkDataRequest.SelectedItem = this.lvLinkDataRequest.Items[0];
                        this.DisplayDataLinkInformation(this.lvLinkDataRequest.SelectedItem as LabelFileLibrary.LinkDataRequest);
                        this.lvLinkDataRequest.Visibility = Visibility.Visible;
                    }
                    break;
                case "Sn":
                    // The Sn code casts to Label_Sr and also uses the data-request list.
                    LabelFileLibrary.Label_Sr sr = label as LabelFileLibrary.Label_Sr;

                    //set sort reference
                    this._sortLinkSelection.PreviousSortSelection = Columns.Tags.LinkDataRequest.Status;

                    //diplay requirement
                    this.tbLabelRequirementName.Text = sr.Requirement.Name;
                    this.tbLabelRequirementComment.Text = sr.Requirement.Comment;
                    this.tbLabelRequirementConstraints.Text = sr.Requirement.Constraints;
                    this.tbLabelRequirementConformity.Text = sr.Requirement.Conformity;
                    this.gdLabelRequirementConstraintsConformity.Visibility = Visibility.Visible;
                    this.gdLabelRequirements.Visibility = Visibility.Visible;

                    //display link
                    if (this._isAllTemplate == true)
                    {
                        this.lvLinkDataRequest.ItemsSource = sr.SelectedVariantDataLinks
                                                    .OrderBy(x => x.StatusOkKo)
                                                    .ThenBy(x => x.DDTLink)
                                                    .ThenBy(x => x.DDTRQLink);
                    }
                    else
                    {
                        this.lvLinkDataRequest.ItemsSource = sr.SelectedVariantDataLinks.Where(x => x.IsTemplateDataLink == false)
                                                    .OrderBy(x => x.StatusOkKo)
                                                    .ThenBy(x => x.DDTLink)
                                                    .ThenBy(x => x.DDTRQLink);
                    }
                    this.lvLinkDataRequest.Items.Refresh();
                    if (this.lvLinkDataRequest.Items.Count > 0)
                    {
                        this._sortLinkSelection.List2Sort = this.lvLinkDataRequest;
                        this.lvLinkDataRequest.SelectedItem = this.lvLinkDataRequest.Items[0];
                        this.DisplayDataLinkInformation(this.lvLinkDataRequest.SelectedItem as LabelFileLibrary.LinkDataRequest);
                        this.lvLinkDataRequest.Visibility = Visibility.Visible;
                    }
                    break;
                case "Ed":
                    // The Ed code casts to Label_Ex and also uses the data-request list.
                    LabelFileLibrary.Label_Ex ex = label as LabelFileLibrary.Label_Ex;

                    //set sort reference
                    this._sortLinkSelection.PreviousSortSelection = Columns.Tags.LinkDataRequest.Status;

                    //diplay requirement
                    this.tbLabelRequirementName.Text = ex.Requirement.Name;
                    this.tbLabelRequirementComment.Text = ex.Requirement.Comment;
                    this.tbLabelRequirementConstraints.Text = ex.Requirement.Constraints;
                    this.tbLabelRequirementConformity.Text = ex.Requirement.Conformity;
                    this.gdLabelRequirementConstraintsConformity.Visibility = Visibility.Visible;
                    this.gdLabelRequirements.Visibility = Visibility.Visible;

                    //display link
                    if (this._isAllTemplate == true)
                    {
                        this.lvLinkDataRequest.ItemsSource = ex.SelectedVariantDataLinks
                                                    .OrderBy(x => x.StatusOkKo)
                                                    .ThenBy(x => x.DDTLink)
                                                    .ThenBy(x => x.DDTRQLink);
                    }
                    else
                    {
                        this.lvLinkDataRequest.ItemsSource = ex.SelectedVariantDataLinks.Where(x => x.IsTemplateDataLink == false)
                                                    .OrderBy(x => x.StatusOkKo)
                                                    .ThenBy(x => x.DDTLink)
                                                    .ThenBy(x => x.DDTRQLink);
                    }
                    this.lvLinkDataRequest.Items.Refresh();
                    if (this.lvLinkDataRequest.Items.Count > 0)
                    {
                        this._sortLinkSelection.List2Sort = this.lvLinkDataRequest;
                        this.lvLinkDataRequest.SelectedItem = this.lvLinkDataRequest.Items[0];
                        this.DisplayDataLinkInformation(this.lvLinkDataRequest.SelectedItem as LabelFileLibrary.LinkDataRequest);
                        this.lvLinkDataRequest.Visibility = Visibility.Visible;
                    }
                    break;
                case "Io":
                    // Io labels use the request-data list and sort it against that list's own
                    // Status tag.
                    LabelFileLibrary.Label_Io io = label as LabelFileLibrary.Label_Io;

                    //set sort reference
                    this._sortLinkSelection.PreviousSortSelection = Columns.Tags.LinkRequestData.Status;

                    //diplay requirement
                    this.tbLabelRequirementName.Text = io.Requirement.Name;
                    this.tbLabelRequirementComment.Text = io.Requirement.Comment;
                    this.tbLabelRequirementConstraints.Text = io.Requirement.Constraints;
                    this.tbLabelRequirementConformity.Text = io.Requirement.Conformity;
                    this.gdLabelRequirementConstraintsConformity.Visibility = Visibility.Visible;
                    this.gdLabelRequirements.Visibility = Visibility.Visible;

                    //display link
                    if (this._isAllTemplate == true)
                    {
                        // Here the request link sorts before the data link, matching the Status
                        // header of LvLinkRequestDataColumnHeader_Click.
                        this.lvLinkRequestData.ItemsSource = io.SelectedVariantDataLinks
                                                            .OrderBy(x => x.StatusOkKo)
                                                            .ThenBy(x => x.DDTRQLink)
                                                            .ThenBy(x => x.DDTLink);
                    }
                    else
                    {
                        this.lvLinkRequestData.ItemsSource = io.SelectedVariantDataLinks.Where(x => x.IsTemplateDataLink == false)
                                                            .OrderBy(x => x.StatusOkKo)
                                                            .ThenBy(x => x.DDTRQLink)
                                                            .ThenBy(x => x.DDTLink);
                    }
                    this.lvLinkRequestData.Items.Refresh();
                    if (this.lvLinkRequestData.Items.Count > 0)
                    {
                        this._sortLinkSelection.List2Sort = this.lvLinkRequestData;
                        this.lvLinkRequestData.SelectedItem = this.lvLinkRequestData.Items[0];
                        // Request-data rows are also LinkDataRequest items, so the same detail
                        // method fills the grid.
                        this.DisplayDataLinkInformation(this.lvLinkRequestData.SelectedItem as LabelFileLibrary.LinkDataRequest);
                        this.lvLinkRequestData.Visibility = Visibility.Visible;
                    }
                    break;
                case "Rt":
                    // Rt labels share the request-data list and its ordering.
                    LabelFileLibrary.Label_Rt rt = label as LabelFileLibrary.Label_Rt;

                    //set sort reference
                    this._sortLinkSelection.PreviousSortSelection = Columns.Tags.LinkRequestData.Status;

                    //diplay requirement
                    this.tbLabelRequirementName.Text = rt.Requirement.Name;
                    this.tbLabelRequirementComment.Text = rt.Requirement.Comment;
                    this.tbLabelRequirementConstraints.Text = rt.Requirement.Constraints;
                    this.tbLabelRequirementConformity.Text = rt.Requirement.Conformity;
                    this.gdLabelRequirementConstraintsConformity.Visibility = Visibility.Visible;
                    this.gdLabelRequirements.Visibility = Visibility.Visible;

                    //display link
                    if (this._isAllTemplate == true)
                    {
                        this.lvLinkRequestData.ItemsSource = rt.SelectedVariantDataLinks
                                                        .OrderBy(x => x.StatusOkKo)
                                                        .ThenBy(x => x.DDTRQLink)
                                                        .ThenBy(x => x.DDTLink);
                    }
                    else
                    {
                        this.lvLinkRequestData.ItemsSource = rt.SelectedVariantDataLinks.Where(x => x.IsTemplateDataLink == false)
                                                        .OrderBy(x => x.StatusOkKo)
                                                        .ThenBy(x => x.DDTRQLink)
                                                        .ThenBy(x => x.DDTLink);
                    }
                    this.lvLinkRequestData.Items.Refresh();
                    if (this.lvLinkRequestData.Items.Count > 0)
                    {
                        this._sortLinkSelection.List2Sort = this.lvLinkRequestData;
                        this.lvLinkRequestData.SelectedItem = this.lvLinkRequestData.Items[0];
                        this.DisplayDataLinkInformation(this.lvLinkRequestData.SelectedItem as LabelFileLibrary.LinkDataRequest);
                        this.lvLinkRequestData.Visibility = Visibility.Visible;
                    }
                    break;
                case "Ft":
                    // Ft labels bind their DTC links to the fault list.
                    LabelFileLibrary.Label_Ft ft = label as LabelFileLibrary.Label_Ft;

                    //set sort reference
                    this._sortLinkSelection.PreviousSortSelection = Columns.Tags.LinkFault.Status;

                    //diplay requirement
                    this.tbLabelRequirementName.Text = ft.Requirement.Name;
                    this.tbLabelRequirementComment.Text = ft.Requirement.Comment;
                    this.tbLabelRequirementConstraints.Text = ft.Requirement.Constraints;
                    this.tbLabelRequirementConformity.Text = ft.Requirement.Conformity;
                    this.gdLabelRequirementConstraintsConformity.Visibility = Visibility.Visible;
                    this.gdLabelRequirements.Visibility = Visibility.Visible;

                    //display link
                    if (this._isAllTemplate == true)
                    {
                        // Ordered by status, ID_DTC, DTC_FT, then data link, the keys the fault
                        // Status header applies.
                        this.lvLinkFault.ItemsSource = ft.SelectedVariantDtcLinks
                                                    .OrderBy(x => x.StatusOkKo)
                                                    .ThenBy(x => x.ID_DTC)
                                                    .ThenBy(x => x.DTC_FT)
                                                    .ThenBy(x => x.DDTLink);
                    }
                    else
                    {
                        this.lvLinkFault.ItemsSource = ft.SelectedVariantDtcLinks.Where(x => x.IsTemplateDataLink == false)
                                                    .OrderBy(x => x.StatusOkKo)
                                                    .ThenBy(x => x.ID_DTC)
                                                    .ThenBy(x => x.DTC_FT)
                                                    .ThenBy(x => x.DDTLink);
                    }
                    this.lvLinkFault.Items.Refresh();
                    if (this.lvLinkFault.Items.Count > 0)
                    {
                        this._sortLinkSelection.List2Sort = this.lvLinkFault;
                        this.lvLinkFault.SelectedItem = this.lvLinkFault.Items[0];
                        this.DisplayFaultLinkInformation(this.lvLinkFault.SelectedItem as LabelFileLibrary.DataLink_Ft);
                        this.lvLinkFault.Visibility = Visibility.Visible;
                    }
                    break;
                case "Sc":
                    // Sc labels bind script links, ordered by status then SubName.
                    LabelFileLibrary.Label_Sc sc = label as LabelFileLibrary.Label_Sc;

                    //set sort reference
                    this._sortLinkSelection.PreviousSortSelection = Columns.Tags.LinkScripts.Status;

                    //diplay requirement
                    this.tbLabelRequirementName.Text = sc.Requirement.Name;
                    this.tbLabelRequirementComment.Text = sc.Requirement.Comment;
                    this.tbLabelRequirementConstraints.Text = sc.Requirement.Constraints;
                    this.tbLabelRequirementConformity.Text = sc.Requirement.Conformity;
                    this.gdLabelRequirementConstraintsConformity.Visibility = Visibility.Visible;
                    this.gdLabelRequirements.Visibility = Visibility.Visible;

                    //display link
                    if (this._isAllTemplate == true)
                    {
                        this.lvLinkScripts.ItemsSource = sc.SelectedVariantDataLinks
                                                        .OrderBy(x => x.StatusOkKo)
                                                        .ThenBy(x => x.SubName);
                    }
                    else
                    {
                        this.lvLinkScripts.ItemsSource = sc.SelectedVariantDataLinks.Where(x => x.IsTemplateDataLink == false)
                                                        .OrderBy(x => x.StatusOkKo)
                                                        .ThenBy(x => x.SubName);
                    }
                    this.lvLinkScripts.Items.Refresh();
                    if (this.lvLinkScripts.Items.Count > 0)
                    {
                        this._sortLinkSelection.List2Sort = this.lvLinkScripts;
                        this.lvLinkScripts.SelectedItem = this.lvLinkScripts.Items[0];
                        this.DisplayRqLinkScriptsInformation(this.lvLinkScripts.SelectedItem as LabelFileLibrary.RQLink_Sc);
                        this.lvLinkScripts.Visibility = Visibility.Visible;
                    }
                    break;
                case "Dc":
                    // Dc labels fill no requirement texts, so the requirement grids stay hidden
                    // for them.
                    LabelFileLibrary.Label_Dc dc = label as LabelFileLibrary.Label_Dc;

                    //set sort reference
                    this._sortLinkSelection.PreviousSortSelection = Columns.Tags.LinkDcal.Status;

                    //display link
                    if (this._isAllTemplate == true)
                    {
                        // Ordered by status, DID, request link, then data link.
                        this.lvLinkDcal.ItemsSource = dc.SelectedVariantDataLinks
                                                    .OrderBy(x => x.StatusOkKo)
                                                    .ThenBy(x => x.DID)
                                                    .ThenBy(x => x.DDTRQLink)
                                                    .ThenBy(x => x.DDTLink);
                    }
                    else
                    {
                        this.lvLinkDcal.ItemsSource = dc.SelectedVariantDataLinks.Where(x => x.IsTemplateDataLink == false)
                                                    .OrderBy(x => x.StatusOkKo)
                                                    .ThenBy(x => x.DID)
                                                    .ThenBy(x => x.DDTRQLink)
                                                    .ThenBy(x => x.DDTLink);
                    }
                    this.lvLinkDcal.Items.Refresh();
                    if (this.lvLinkDcal.Items.Count > 0)
                    {
                        this._sortLinkSelection.List2Sort = this.lvLinkDcal;
                        this.lvLinkDcal.SelectedItem = this.lvLinkDcal.Items[0];
                        this.DisplayDcalLinkInformation(this.lvLinkDcal.SelectedItem as LabelFileLibrary.DataLink_Dc);
                        this.lvLinkDcal.Visibility = Visibility.Visible;
                    }
                    break;
                case "Ds":
                    // Ds labels also fill group and mandatory and show the grid holding them.
                    LabelFileLibrary.Label_Ds ds = label as LabelFileLibrary.Label_Ds;

                    //set sort reference
                    this._sortLinkSelection.PreviousSortSelection = Columns.Tags.LinkDataSaving.Status;

                    //diplay requirement
                    this.tbLabelRequirementName.Text = ds.Requirement.Name;
                    this.tbLabelRequirementComment.Text = ds.Requirement.Comment;
                    this.tbLabelRequirementConstraints.Text = ds.Requirement.Constraints;
                    this.tbLabelRequirementConformity.Text = ds.Requirement.Conformity;
                    this.tbLabelRequirementGroup.Text = ds.Requirement.Group;
                    this.tbLabelRequirementMandatory.Text = ds.Requirement.Mandatory;
                    this.gdLabelRequirementConstraintsConformity.Visibility = Visibility.Visible;
                    this.gdLabelRequirementGroupMandatory.Visibility = Visibility.Visible;
                    this.gdLabelRequirements.Visibility = Visibility.Visible;

                    //display link
                    if (this._isAllTemplate == true)
                    {
                        // Same four-key order as Dc, matching the data saving Status header.
                        this.lvLinkDataSaving.ItemsSource = ds.SelectedVariantDataLinks
                                                            .OrderBy(x => x.StatusOkKo)
                                                            .ThenBy(x => x.DID)
                                                            .ThenBy(x => x.DDTRQLink)
                                                            .ThenBy(x => x.DDTLink);
                    }
                    else
                    {
                        this.lvLinkDataSaving.ItemsSource = ds.SelectedVariantDataLinks.Where(x => x.IsTemplateDataLink == false)
                                                            .OrderBy(x => x.StatusOkKo)
                                                            .ThenBy(x => x.DID)
                                                            .ThenBy(x => x.DDTRQLink)
                                                            .ThenBy(x => x.DDTLink);
                    }
                    this.lvLinkDataSaving.Items.Refresh();
                    if (this.lvLinkDataSaving.Items.Count > 0)
                    {
                        this._sortLinkSelection.List2Sort = this.lvLinkDataSaving;
                        this.lvLinkDataSaving.SelectedItem = this.lvLinkDataSaving.Items[0];
                        this.DisplayDataSavingLinkInformation(this.lvLinkDataSaving.SelectedItem as LabelFileLibrary.DataLink_Ds);
                        this.lvLinkDataSaving.Visibility = Visibility.Visible;
                    }
                    break;
            }
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Display data link information
        /// </summary>
        /// <param name="dataLink">selected data link</param>
        private void DisplayDataLinkInformation(LabelFileLibrary.LinkDataRequest dataLink)
        {
            // Clearing first hides the other detail grids and resets the status colour to green.
            this.ClearDataLinkInformation();

            // The data link is shown when it is non-empty, otherwise the request link; rows of
            // both the data-request and the request-data lists go through this rule.
            if (String.Empty != dataLink.DDTLink)
            {
                this.tbSelectedDataLink.Text = dataLink.DDTLink;
            }
            else
            {
                this.tbSelectedDataLink.Text = dataLink.DDTRQLink;
            }
            // Line feeds in the status message become spaces so it fits one status line; two lines
            // A and B read A B.
            this.tbSelectedDataLinkStatus.Text = dataLink.StatusMessage.Replace(LineFeed, " ");

            this.tbLinkDataRequestDefaultValue.Text = dataLink.DefaultValue;
            this.tbLinkDataRequestOperator.Text = dataLink.Operator;
            this.tbLinkDataRequestConstraints.Text = dataLink.Constraints;
            this.tbLinkDataRequestConformity.Text = dataLink.Conformity;
            this.tbLinkDataRequestShortName.Text = dataLink.ShortName;
            // Any status other than OK turns the status text red.
            if (dataLink.Status != LabelFileLibrary.LinkDataRequest.StatusValues.OK)
            {
                this.tbSelectedDataLinkStatus.Foreground = Brushes.Red;
            }

            this.gdDataLinkInfo.Visibility = Visibility.Visible;
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Display data link information
        /// </summary>
        /// <param name="rqLink">selected data link</param>
        private void DisplayRqLinkScriptsInformation(LabelFileLibrary.RQLink_Sc rqLink)
        {
            this.ClearDataLinkInformation();

            // The link shown is the first non-empty one in the order request link, template, data
            // link; with none of them set the box is emptied.
            if (String.Empty != rqLink.DDTRqLink)
            {
                this.tbSelectedDataLink.Text = rqLink.DDTRqLink;
            }
            else if (String.Empty != rqLink.Template)
            {
                this.tbSelectedDataLink.Text = rqLink.Template;
            }
            else if (String.Empty != rqLink.DDTLink)
            {
                this.tbSelectedDataLink.Text = rqLink.DDTLink;
            }
            else
            {
                this.tbSelectedDataLink.Text = String.Empty;
            }
            this.tbLinkScriptShortName.Text = rqLink.ShortName;

            this.tbSelectedDataLinkStatus.Text = rqLink.StatusMessage.Replace(LineFeed, " ");
            if (rqLink.Status != LabelFileLibrary.RQLink_Sc.StatusValues.OK)
            {
                this.tbSelectedDataLinkStatus.Foreground = Brushes.Red;
            }

            this.gdLinkScripts.Visibility = Visibility.Visible;
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Display data link information
        /// </summary>
        /// <param name="faultLink">selected data link</param>
        private void DisplayFaultLinkInformation(LabelFileLibrary.DataLink_Ft faultLink)
        {
            this.ClearDataLinkInformation();

            // Fault links always show the data link, with no fallback.
            this.tbSelectedDataLink.Text = faultLink.DDTLink;
            this.tbLinkFaultConstraints.Text = faultLink.Constraints;
            this.tbLinkFaultConformity.Text = faultLink.Conformity;
            this.tbLinkFaultShortName.Text = faultLink.ShortName;

            this.tbSelectedDataLinkStatus.Text = faultLink.StatusMessage.Replace(LineFeed, " ");
            if (faultLink.Status != LabelFileLibrary.DataLink_Ft.StatusValues.OK)
            {
                this.tbSelectedDataLinkStatus.Foreground = Brushes.Red;
            }

            this.gdLinkFault.Visibility = Visibility.Visible;
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Display data link information
        /// </summary>
        /// <param name="dcalLink">selected data link</param>
        private void DisplayDcalLinkInformation(LabelFileLibrary.DataLink_Dc dcalLink)
        {
            this.ClearDataLinkInformation();

            // Unlike data-request links, the request link takes precedence here and the data link
            // is the fallback.
            if (String.Empty != dcalLink.DDTRQLink)
            {
                this.tbSelectedDataLink.Text = dcalLink.DDTRQLink;
            }
            else
            {
                this.tbSelectedDataLink.Text = dcalLink.DDTLink;
            }
            this.tbLinkDataCalSnRead.Text = dcalLink.ShortNameRead;
            this.tbLinkDataCalSnWrite.Text = dcalLink.ShortNameWrite;
            this.tbLinkDataCalDefaultValue.Text = dcalLink.DefaultValue;
            this.tbLinkDataCalForcedValue.Text = dcalLink.ForcedValue;

            this.tbSelectedDataLinkStatus.Text = dcalLink.StatusMessage.Replace(LineFeed, " ");
            if (dcalLink.Status != LabelFileLibrary.DataLink_Dc.StatusValues.OK)
            {
                this.tbSelectedDataLinkStatus.Foreground = Brushes.Red;
            }
            this.gdLinkDataCal.Visibility = Visibility.Visible;
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// Display data link information
        /// </summary>
        /// <param name="dataSavingLink">selected data link</param>
        private void DisplayDataSavingLinkInformation(LabelFileLibrary.DataLink_Ds dataSavingLink)
        {
            this.ClearDataLinkInformation();

            // Same precedence as the DCAL links: request link first, data link otherwise.
            if (String.Empty != dataSavingLink.DDTRQLink)
            {
                this.tbSelectedDataLink.Text = dataSavingLink.DDTRQLink;
            }
            else
            {
                this.tbSelectedDataLink.Text = dataSavingLink.DDTLink;
            }
            this.tbLinkDataSavingShortName.Text = dataSavingLink.ShortName;

            this.tbSelectedDataLinkStatus.Text = dataSavingLink.StatusMessage.Replace(LineFeed, " ");
            if (dataSavingLink.Status != LabelFileLibrary.DataLink_Ds.StatusValues.OK)
            {
                this.tbSelectedDataLinkStatus.Foreground = Brushes.Red;
            }
            this.gdLinkDataSaving.Visibility = Visibility.Visible;
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Columns header clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvLabelsColumnHeader_Click(object sender, MouseButtonEventArgs e)
        {
            // ClickCount above one is the second press of a double click. The first press has
            // already sorted, and this press resets the sort state and stops.
            if (e.ClickCount > 1)
            {
                this._sortLabelSelection.Reset();
                return;
            }
            // The header Tag holds one of the Columns.Tags strings, which the switch below
            // matches; an unmatched tag clears the sort without adding a new one.
            String newSortSelection = (sender as GridViewColumnHeader).Tag.ToString();

            // sort list need a direction
            if (this._sortLabelSelection.PreviousSortSelection != newSortSelection)
            {
                // Direction cycle: a new column starts Ascending and the same column alternates.
                // Clicking Name three times and then Type gives Ascending, Descending, Ascending,
                // then Ascending for Type.
                this._sortLabelSelection.Direction = ListSortDirection.Ascending;
            }
            else if (this._sortLabelSelection.Direction == ListSortDirection.Ascending)
            {
                this._sortLabelSelection.Direction = ListSortDirection.Descending;
            }
            else
            {
                this._sortLabelSelection.Direction = ListSortDirection.Ascending;
            }

            //clear list sort
            this._sortLabelSelection.Clear();

            // The clicked column sorts in the chosen direction and the other two break ties in
            // ascending order. SortDescription names are item property names from
            // Columns.Properties, so they have to match the properties of the bound label objects.
            switch (newSortSelection)
            {
                case Columns.Tags.LabelList.Type:
                    this._sortLabelSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LabelList.Type, this._sortLabelSelection.Direction));
                    this._sortLabelSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LabelList.Status, ListSortDirection.Ascending));
                    this._sortLabelSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LabelList.Name, ListSortDirection.Ascending));
                    break;
                case Columns.Tags.LabelList.Name:
                    this._sortLabelSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LabelList.Name, this._sortLabelSelection.Direction));
                    this._sortLabelSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LabelList.Status, ListSortDirection.Ascending));
                    this._sortLabelSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LabelList.Type, ListSortDirection.Ascending));
                    break;
                case Columns.Tags.LabelList.Status:
                    this._sortLabelSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LabelList.Status, this._sortLabelSelection.Direction));
                    this._sortLabelSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LabelList.Type, ListSortDirection.Ascending));
                    this._sortLabelSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LabelList.Name, ListSortDirection.Ascending));
                    break;
            }

            // Stored so the next click on the same header toggles the direction.
            this._sortLabelSelection.PreviousSortSelection = newSortSelection;

            // The first row of the sorted view is selected and scrolled to, which raises the label
            // selection handler and refreshes the details.
            this._sortLabelSelection.List2Sort.SelectedItem = this._sortLabelSelection.List2Sort.Items[0];
            this._sortLabelSelection.List2Sort.ScrollIntoView(this._sortLabelSelection.List2Sort.SelectedItem);

        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Columns header clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LvLinkDataRequestColumnHeader_Click(object sender, MouseButtonEventArgs e)
        {
            // Same double-click reset as the label header handler, applied to the link sort state
            // that all link lists share.
            if (e.ClickCount > 1)
            {
                this._sortLinkSelection.Reset();
                return;
            }
            String newSortSelection = (sender as GridViewColumnHeader).Tag.ToString();

            // sort list need a direction
            if (this._sortLinkSelection.PreviousSortSelection != newSortSelection)
            {
                this._sortLinkSelection.Direction = ListSortDirection.Ascending;
            }
            else if (this._sortLinkSelection.Direction == ListSortDirection.Ascending)
            {
                this._sortLinkSelection.Direction = ListSortDirection.Descending;
            }
            else
            {
                this._sortLinkSelection.Direction = ListSortDirection.Ascending;
            }

            //clear list sort
            this._sortLinkSelection.Clear();

            // Data-request keys: status, data link, request link. List2Sort is whichever link list
            // DisplayLabelInformation last made visible.
            switch (newSortSelection)
            {
                case Columns.Tags.LinkDataRequest.Status:
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.Status, this._sortLinkSelection.Direction));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtLink, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtRqLink, ListSortDirection.Ascending));
                    break;
                case Columns.Tags.LinkDataRequest.DdtLink:
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtLink, this._sortLinkSelection.Direction));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.Status, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtRqLink, ListSortDirection.Ascending));
                    break;
                case Columns.Tags.LinkDataRequest.DdtRqLink:
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtRqLink, this._sortLinkSelection.Direction));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.Status, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtLink, ListSortDirection.Ascending));
                    break;
            }

            this._sortLinkSelection.PreviousSortSelection = newSortSelection;

            // Items[0] is read from the sorted view, so the first row in the new order is selected
            // and scrolled into view.
            this._sortLinkSelection.List2Sort.SelectedItem = this._sortLinkSelection.List2Sort.Items[0];
            this._sortLinkSelection.List2Sort.ScrollIntoView(this._sortLinkSelection.List2Sort.SelectedItem);
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Columns header clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LvLinkRequestDataColumnHeader_Click(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount > 1)
            {
                this._sortLinkSelection.Reset();
                return;
            }
            String newSortSelection = (sender as GridViewColumnHeader).Tag.ToString();

            // sort list need a direction
            if (this._sortLinkSelection.PreviousSortSelection != newSortSelection)
            {
                this._sortLinkSelection.Direction = ListSortDirection.Ascending;
            }
            else if (this._sortLinkSelection.Direction == ListSortDirection.Ascending)
            {
                this._sortLinkSelection.Direction = ListSortDirection.Descending;
            }
            else
            {
                this._sortLinkSelection.Direction = ListSortDirection.Ascending;
            }

            //clear list sort
            this._sortLinkSelection.Clear();

            // For request-data links the request link breaks ties ahead of the data link,
            // mirroring the order the list was built with.
            switch (newSortSelection)
            {
                case Columns.Tags.LinkRequestData.Status:
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.Status, this._sortLinkSelection.Direction));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtRqLink, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtLink, ListSortDirection.Ascending));
                    break;
                case Columns.Tags.LinkRequestData.DdtLink:
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtLink, this._sortLinkSelection.Direction));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.Status, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtRqLink, ListSortDirection.Ascending));
                    break;
                case Columns.Tags.LinkRequestData.DdtRqLink:
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtRqLink, this._sortLinkSelection.Direction));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.Status, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtLink, ListSortDirection.Ascending));
                    break;
            }

            this._sortLinkSelection.PreviousSortSelection = newSortSelection;

            this._sortLinkSelection.List2Sort.SelectedItem = this._sortLinkSelection.List2Sort.Items[0];
            this._sortLinkSelection.List2Sort.ScrollIntoView(this._sortLinkSelection.List2Sort.SelectedItem);
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Columns header clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LvLinkFaultColumnHeader_Click(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount > 1)
            {
                this._sortLinkSelection.Reset();
                return;
            }
            String newSortSelection = (sender as GridViewColumnHeader).Tag.ToString();

            // sort list need a direction
            if (this._sortLinkSelection.PreviousSortSelection != newSortSelection)
            {
                this._sortLinkSelection.Direction = ListSortDirection.Ascending;
            }
            else if (this._sortLinkSelection.Direction == ListSortDirection.Ascending)
            {
                this._sortLinkSelection.Direction = ListSortDirection.Descending;
            }
            else
            {
                this._sortLinkSelection.Direction = ListSortDirection.Ascending;
            }

            //clear list sort
            this._sortLinkSelection.Clear();

            // Fault links sort on four keys, status, ID_DTC, DTC_FT and data link; the chosen one
            // leads and the other three follow ascending.
            switch (newSortSelection)
            {
                case Columns.Tags.LinkFault.Status:
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.Status, this._sortLinkSelection.Direction));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.BaseDTC, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.FailureType, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtLink, ListSortDirection.Ascending));
                    break;
                case Columns.Tags.LinkFault.IdDtc:
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.BaseDTC, this._sortLinkSelection.Direction));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.Status, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.FailureType, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtLink, ListSortDirection.Ascending));
                    break;
                case Columns.Tags.LinkFault.DtcFt:
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.FailureType, this._sortLinkSelection.Direction));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.Status, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.BaseDTC, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtLink, ListSortDirection.Ascending));
                    break;
                case Columns.Tags.LinkFault.DdtLink:
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtLink, this._sortLinkSelection.Direction));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.Status, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.BaseDTC, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.FailureType, ListSortDirection.Ascending));
                    break;
            }

            this._sortLinkSelection.PreviousSortSelection = newSortSelection;

            this._sortLinkSelection.List2Sort.SelectedItem = this._sortLinkSelection.List2Sort.Items[0];
            this._sortLinkSelection.List2Sort.ScrollIntoView(this._sortLinkSelection.List2Sort.SelectedItem);
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Columns header clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LvLinkScriptsColumnHeader_Click(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount > 1)
            {
                this._sortLinkSelection.Reset();
                return;
            }
            String newSortSelection = (sender as GridViewColumnHeader).Tag.ToString();

            // sort list need a direction
            if (this._sortLinkSelection.PreviousSortSelection != newSortSelection)
            {
                this._sortLinkSelection.Direction = ListSortDirection.Ascending;
            }
            else if (this._sortLinkSelection.Direction == ListSortDirection.Ascending)
            {
                this._sortLinkSelection.Direction = ListSortDirection.Descending;
            }
            else
            {
                this._sortLinkSelection.Direction = ListSortDirection.Ascending;
            }

            //clear list sort
            this._sortLinkSelection.Clear();

            // Sorting by SubName uses that single key. The SubName tag is a plain name shared by
            // both the tag and property constants, and the Template header sorts on the Template
            // property through the SendingFrame constant.
            switch (newSortSelection)
            {
                case Columns.Tags.LinkScripts.Status:
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.Status, this._sortLinkSelection.Direction));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.SubName, ListSortDirection.Ascending));
                    break;
                case Columns.Tags.LinkScripts.SubName:
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.SubName, this._sortLinkSelection.Direction));
                    break;
                case Columns.Tags.LinkScripts.DdtRqLink:
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtRqLink, this._sortLinkSelection.Direction));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.Status, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.SubName, ListSortDirection.Ascending));
                    break;
                case Columns.Tags.LinkScripts.Template:
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.SendingFrame, this._sortLinkSelection.Direction));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.Status, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.SubName, ListSortDirection.Ascending));
                    break;
                case Columns.Tags.LinkScripts.Time:
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.Time, this._sortLinkSelection.Direction));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.Status, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.SubName, ListSortDirection.Ascending));
                    break;
            }

            this._sortLinkSelection.PreviousSortSelection = newSortSelection;

            this._sortLinkSelection.List2Sort.SelectedItem = this._sortLinkSelection.List2Sort.Items[0];
            this._sortLinkSelection.List2Sort.ScrollIntoView(this._sortLinkSelection.List2Sort.SelectedItem);
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// Columns header clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LvLinkDcalColumnHeader_Click(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount > 1)
            {
                this._sortLinkSelection.Reset();
                return;
            }
            String newSortSelection = (sender as GridViewColumnHeader).Tag.ToString();

            // sort list need a direction
            if (this._sortLinkSelection.PreviousSortSelection != newSortSelection)
            {
                this._sortLinkSelection.Direction = ListSortDirection.Ascending;
            }
            else if (this._sortLinkSelection.Direction == ListSortDirection.Ascending)
            {
                this._sortLinkSelection.Direction = ListSortDirection.Descending;
            }
            else
            {
                this._sortLinkSelection.Direction = ListSortDirection.Ascending;
            }

            //clear list sort
            this._sortLinkSelection.Clear();

            // DCAL keys: status, DID, request link, data link.
            switch (newSortSelection)
            {
                case Columns.Tags.LinkDcal.Status:
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.Status, this._sortLinkSelection.Direction));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DidValue, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtRqLink, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtLink, ListSortDirection.Ascending));
                    break;
                case Columns.Tags.LinkDcal.DidValue:
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DidValue, this._sortLinkSelection.Direction));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.Status, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtRqLink, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtLink, ListSortDirection.Ascending));
                    break;
                case Columns.Tags.LinkDcal.DdtRqLink:
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtRqLink, this._sortLinkSelection.Direction));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.Status, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DidValue, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtLink, ListSortDirection.Ascending));
                    break;
                case Columns.Tags.LinkDcal.DdtLink:
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtLink, this._sortLinkSelection.Direction));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.Status, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DidValue, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtRqLink, ListSortDirection.Ascending));
                    break;
            }

            this._sortLinkSelection.PreviousSortSelection = newSortSelection;

            this._sortLinkSelection.List2Sort.SelectedItem = this._sortLinkSelection.List2Sort.Items[0];
            this._sortLinkSelection.List2Sort.ScrollIntoView(this._sortLinkSelection.List2Sort.SelectedItem);
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// Columns header clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LvLinkDataSavingColumnHeader_Click(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount > 1)
            {
                this._sortLinkSelection.Reset();
                return;
            }
            String newSortSelection = (sender as GridViewColumnHeader).Tag.ToString();

            // sort list need a direction
            if (this._sortLinkSelection.PreviousSortSelection != newSortSelection)
            {
                this._sortLinkSelection.Direction = ListSortDirection.Ascending;
            }
            else if (this._sortLinkSelection.Direction == ListSortDirection.Ascending)
            {
                this._sortLinkSelection.Direction = ListSortDirection.Descending;
            }
            else
            {
                this._sortLinkSelection.Direction = ListSortDirection.Ascending;
            }

            //clear list sort
            this._sortLinkSelection.Clear();

            // Data saving links use the same four keys as the DCAL links, under their own tags.
            switch (newSortSelection)
            {
                case Columns.Tags.LinkDataSaving.Status:
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.Status, this._sortLinkSelection.Direction));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DidValue, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtRqLink, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtLink, ListSortDirection.Ascending));
                    break;
                case Columns.Tags.LinkDataSaving.DidValue:
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DidValue, this._sortLinkSelection.Direction));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.Status, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtRqLink, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtLink, ListSortDirection.Ascending));
                    break;
                case Columns.Tags.LinkDataSaving.DdtRqLink:
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtRqLink, this._sortLinkSelection.Direction));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.Status, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DidValue, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtLink, ListSortDirection.Ascending));
                    break;
                case Columns.Tags.LinkDataSaving.DdtLink:
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtLink, this._sortLinkSelection.Direction));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.Status, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DidValue, ListSortDirection.Ascending));
                    this._sortLinkSelection.List2Sort.Items.SortDescriptions.Add(new SortDescription(Columns.Properties.LinksList.DdtRqLink, ListSortDirection.Ascending));
                    break;
            }

            this._sortLinkSelection.PreviousSortSelection = newSortSelection;

            this._sortLinkSelection.List2Sort.SelectedItem = this._sortLinkSelection.List2Sort.Items[0];
            this._sortLinkSelection.List2Sort.ScrollIntoView(this._sortLinkSelection.List2Sort.SelectedItem);
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Update background window according the base label file status
        /// </summary>
        private void UpdateMainWindowBackGround()
        {
            // DUPLICATED gives orange and DISCONNECTED red. OK turns the background white only
            // when no label file is loaded or the loaded file was read while connected; otherwise
            // the earlier colour stays, so starting disconnected (red), loading a label file and
            // then connecting keeps the window red.
            switch (this._baseLabels.Status)
            {
                case BaseLabelsLibrary.BaseLabels.StatusValues.OK:
                    if ((null == this._labelFile) || ((null != this._labelFile) && (this._labelFile.IsBaseLabelConnectedDuringLoading == true)))
                    {
                        this.gdMainWindow.Background = Brushes.White;
                    }
                    break;
                case BaseLabelsLibrary.BaseLabels.StatusValues.DUPLICATED:
                    this.gdMainWindow.Background = Brushes.Orange;
                    break;
                case BaseLabelsLibrary.BaseLabels.StatusValues.DISCONNECTED:
                    this.gdMainWindow.Background = Brushes.Red;
                    break;
            }
        }

        /// <summary>
        /// Test if file is locked
        /// </summary>
        /// <param name="file">File to test</param>
        /// <returns>true is file is locked</returns>
        private Boolean IsFileLocked(FileInfo file)
        {
            try
            {
                // Opening for read with FileShare.None raises an IOException whenever another
                // handle is open on the file, whatever its share mode, and the catch then reports
                // the file as locked. A missing file also raises an IOException, which the callers
                // avoid by testing Exists first.
                using (FileStream stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    // The handle is closed at once, before the using statement disposes the
                    // stream, so the test itself keeps no lock on the file.
                    stream.Close();
                }
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }

            //file is not locked
            return false;
        }
    }
}
