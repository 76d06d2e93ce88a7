/*
 * Stores a fresh folder path under FolderLabel in the real exe config and reads it back through a
 * newly loaded configuration. Parallel runs are turned off because several test classes share
 * files beside the binaries.
 */
using System;
using Tools.Config;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorvoFen.Tests
{
    public class ConfigFileTests
    {
        [Fact]
        public void StoredFolderIsReadBackAfterReload()
        {
            TConfigFile config = TConfigFile.IsExeConfigFileExists() ? TConfigFile.LoadExeConfigFile() : TConfigFile.CreateExeConfigFile();
            Assert.True(TConfigFile.IsExeConfigFileExists());
            // Set indexes Settings[key] directly, so the key is added first when it is missing.
            if (null == config.Get("FolderLabel"))
            {
                config.Add("FolderLabel", String.Empty);
            }
            String folder = "/data/labels/" + Guid.NewGuid().ToString("N");
            config.Set("FolderLabel", folder);

            Assert.Equal(folder, TConfigFile.LoadExeConfigFile().Get("FolderLabel"));
            Assert.Null(TConfigFile.LoadExeConfigFile().Get("FolderDdt" + Guid.NewGuid().ToString("N")));
        }
    }
}
