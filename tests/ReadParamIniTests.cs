/*
 * Each test writes a param.ini into a new temporary folder, builds ReadParamIni from it and checks
 * the values that come back. Together the tests cover value trimming, section scoping, the
 * working-directory default and a missing file.
 */
using System;
using System.IO;
using Xunit;

namespace KasseModulReadParamIni.Tests
{
    // One class, so that the test that changes the working directory runs alone.
    public class ReadParamIniTests
    {
        private static String writeFolder(String content)
        {
            // The random name gives each test its own folder, and the trailing separator lets the
            // constructor append the file name directly.
            String folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            // Null content leaves the folder empty for the missing-file case.
            if (content != null)
                File.WriteAllText(folder + "param.ini", content);
            return folder;
        }

        [Fact]
        public void PathConstructorReadsNameLocationsAndCodes()
        {
            // " Kasse 1 " is expected back as "Kasse 1": the outer spaces are trimmed and the
            // inner one is kept.
            ReadParamIni param = new ReadParamIni(writeFolder("[SYSTEM]\nPROGRAMMNAME= Kasse 1 \n[HOGATEX]\n"
                + "HPFAD= /h/ \nFCHARGE=c.txt \nFGUEST=g.txt\nFHOLE=h.lim\nKPFAD=/k/\nWG= 1\nWS=2\nWA=3\nPM=4\nCC=5 \n"));

            Assert.Equal("Kasse 1", param.ProgrammName);
            Assert.Equal(new[] { "/h/", "c.txt", "g.txt", "h.lim", "/k/" },
                new[] { param.HogatexPath, param.HogatexChargeFile, param.HogatexGuestFile, param.FileHoleLim, param.PfadKasse });
            Assert.Equal(new[] { "1", "2", "3", "4", "5" },
                new[] { param.HogaWg, param.HogaWs, param.HogaWa, param.HogaPm, param.HogaCC });
        }

        [Fact]
        public void DefaultConstructorReadsWorkingDirectory()
        {
            String previous = Directory.GetCurrentDirectory();
            try
            {
                // The default constructor takes param.ini from the current working directory.
                Directory.SetCurrentDirectory(writeFolder("[SYSTEM]\nPROGRAMMNAME=Here\n"));
                Assert.Equal("Here", new ReadParamIni().ProgrammName);
            }
            finally
            {
                // Restoring the directory keeps later tests from running in the temporary folder.
                Directory.SetCurrentDirectory(previous);
            }
        }

        [Fact]
        public void MissingFileLeavesValuesUnset()
        {
            ReadParamIni param = new ReadParamIni(writeFolder(null));

            // With no file, name and code getters return null, while location getters throw
            // instead.
            Assert.All(new Func<String>[] { () => param.ProgrammName, () => param.HogaWg, () => param.HogaWs,
                () => param.HogaWa, () => param.HogaPm, () => param.HogaCC }, get => Assert.Null(get()));
            Assert.All(new Func<String>[] { () => param.HogatexPath, () => param.HogatexChargeFile,
                () => param.HogatexGuestFile, () => param.FileHoleLim, () => param.PfadKasse },
                get => Assert.Throws<NullReferenceException>(() => get()));
        }

        [Fact]
        public void KeysCountOnlyInTheirSection()
        {
            // WS=9 comes before any section and PROGRAMMNAME sits under HOGATEX, so neither is
            // set. Lowercase wg still matches, and "  7  " is trimmed to "7".
            ReadParamIni param = new ReadParamIni(writeFolder("WS=9\n[HOGATEX]\nPROGRAMMNAME=Wrong\nwg=  7  \n"));

            Assert.Null(param.HogaWs);
            Assert.Null(param.ProgrammName);
            Assert.Equal("7", param.HogaWg);
        }
    }
}
