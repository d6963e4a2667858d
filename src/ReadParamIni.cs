/*
 * Loads settings from a param.ini file once, when the object is constructed, and exposes them
 * through read-only properties. readParamFile opens the file and passes each line to
 * readParamValues, which uses swRead as a section state to decide which keys it accepts. Any
 * exception while reading is caught and its message kept in errorMessage, leaving unread fields
 * null. Nothing rereads the file, so a new instance is needed to see later changes.
 */
using System;
using System.IO;

namespace KasseModulReadParamIni
{
    public class ReadParamIni
    {
        private String programmname;
        private String hogaFileGuest;
        private String hogaFileCharge;
        private String hogaPfad;
        private String fileHoleLim;
        private String pfadKasse;
        private String hogawg;
        private String hogaws;
        private String hogawa;
        private String hogapm;
        private String hogacc;
        private String errorMessage;
        /// <summary>
        /// Section state: 0 outside a known section, 1 inside [SYSTEM] until PROGRAMMNAME is read,
        /// 2 inside [HOGATEX] for the rest of the file.
        /// </summary>
        private int swRead = 0;
        /// <summary>
        /// Prefix joined directly to param.ini with no separator added, so it must end in one:
        /// "kasse\\" gives "kasse\\param.ini".
        /// </summary>
        private String paramPath = null;

        /// <summary>
        /// Reads param.ini relative to the current working directory.
        /// </summary>
        public ReadParamIni()
        {
            readParamFile();
        }

        public ReadParamIni(String path)
        {
            paramPath = path;
            readParamFile();
        }

        private void readParamFile()
        {
            try
            {
                String filenameParam;

                if (paramPath != null)
                    filenameParam = paramPath + "param.ini";
                else
                    filenameParam = "param.ini";

                using (StreamReader readParam = File.OpenText(filenameParam))
                {
                    String inputLine = null;

                    while ((inputLine = readParam.ReadLine()) != null)
                    {
                        readParamValues(inputLine);
                    }
                }
            }
            catch(Exception warn)
            {
                // Reading stops at the first exception; keys parsed before it stay set.
                errorMessage = warn.Message;
            }
        }
        
        private void readParamValues(String input)
        {
            // Headers are compared exactly after trimming, case-sensitively, and only while swRead
            // is 0; since state 2 is never left, a [SYSTEM] section placed after [HOGATEX] is
            // never read.
            if (input.Trim() == "[SYSTEM]" && swRead == 0) swRead = 1;
            if (input.Trim()=="[HOGATEX]" && swRead==0) swRead = 2;

            // Keys match case-insensitively anywhere in the line, so more than one test can fire
            // for one line. Resetting to 0 here lets a later [HOGATEX] header be recognised.
            if (swRead == 1 && input.ToUpper().Contains("PROGRAMMNAME="))
            {
                programmname = input.Substring(input.LastIndexOf('=')+1);
                swRead = 0;
            }
            if (swRead == 2 && input.ToUpper().Contains("HPFAD="))
            {
                // Path and file keys keep the text after the last '=' untrimmed; their getters
                // trim it. A repeated key overwrites the earlier value.
                hogaPfad = input.Substring(input.LastIndexOf('=')+1);
            }
            if (swRead == 2 && input.ToUpper().Contains("FCHARGE="))
            {
                hogaFileCharge = input.Substring(input.LastIndexOf('=')+1);
            }
            if (swRead == 2 && input.ToUpper().Contains("FGUEST="))
            {
                hogaFileGuest = input.Substring(input.LastIndexOf('=')+1);
            }
            if (swRead == 2 && input.ToUpper().Contains("FHOLE="))
            {
                fileHoleLim = input.Substring(input.LastIndexOf('=') + 1);
            }
            if (swRead == 2 && input.ToUpper().Contains("KPFAD="))
            {
                pfadKasse = input.Substring(input.LastIndexOf('=') + 1);
            }
            if (swRead == 2 && input.ToUpper().Contains("WG="))
            {
                // Code keys take the text after the first '=' and trim it here, so "WG= a=b "
                // yields "a=b".
                hogawg = input.Substring(input.IndexOf("=")+1).Trim();
            }
            if (swRead == 2 && input.ToUpper().Contains("WS="))
            {
                hogaws = input.Substring(input.IndexOf("=")+1).Trim();
            }
            if (swRead == 2 && input.ToUpper().Contains("WA="))
            {
                hogawa = input.Substring(input.IndexOf("=")+1).Trim();
            }
            if (swRead == 2 && input.ToUpper().Contains("PM="))
            {
                hogapm = input.Substring(input.IndexOf("=")+1).Trim();
            }
            if (swRead == 2 && input.ToUpper().Contains("CC="))
            {
                hogacc = input.Substring(input.IndexOf("=")+1).Trim();
            }
        }

        public String ProgrammName
        {
            get 
            {
                // Null when [SYSTEM] had no PROGRAMMNAME line or the file could not be read.
                if (programmname != null)
                    return programmname.Trim();
                else
                    return null;
            }
        }
        public String HogatexPath
        {
            get
            {
                // Throws NullReferenceException if the key was absent or the file unreadable; only
                // ProgrammName and the codes return null instead.
                return hogaPfad.Trim();
            }
        }

        public String HogatexChargeFile
        {
            get
            {
                return hogaFileCharge.Trim();
            }
        }

        public String HogatexGuestFile
        {
            get
            {
                return hogaFileGuest.Trim();
            }
        }

        public String FileHoleLim
        {
            get
            {
                return fileHoleLim.Trim();
            }
        }

        public String PfadKasse
        {
            get
            {
                return pfadKasse.Trim();
            }
        }

        public String HogaWg
        {
            // Already trimmed during parsing; null rather than an exception when the key was
            // absent.
            get
            {
                return hogawg;
            }
        }

        public String HogaWs
        {
            get
            {
                return hogaws;
            }
        }

        public String HogaWa
        {
            get
            {
                return hogawa;
            }
        }

        public String HogaPm
        {
            get
            {
                return hogapm;
            }
        }

        public String HogaCC
        {
            get
            {
                return hogacc;
            }
        }
    }
}
