/*
 * Prints every setting that ReadParamIni exposes, read from the folder given as the first argument
 * or, without one, through the default constructor. Each getter is passed as a lambda, so print
 * can catch a getter that throws and still go on to the next setting.
 */
using System;
using KasseModulReadParamIni;

namespace KasseModulReadParamIniExample
{
    class Program
    {
        static void Main(String[] args)
        {
            // The path must end with a separator, as in "example/".
            ReadParamIni param = args.Length > 0 ? new ReadParamIni(args[0]) : new ReadParamIni();

            // The lambda delays each getter until print's try block runs it, so a throwing
            // location getter does not stop the remaining lines.
            print("ProgrammName", () => param.ProgrammName);
            print("HogatexPath", () => param.HogatexPath);
            print("HogatexChargeFile", () => param.HogatexChargeFile);
            print("HogatexGuestFile", () => param.HogatexGuestFile);
            print("FileHoleLim", () => param.FileHoleLim);
            print("PfadKasse", () => param.PfadKasse);
            print("HogaWg", () => param.HogaWg);
            print("HogaWs", () => param.HogaWs);
            print("HogaWa", () => param.HogaWa);
            print("HogaPm", () => param.HogaPm);
            print("HogaCC", () => param.HogaCC);
        }

        // A missing value is null or, for the location getters, a NullReferenceException.
        private static void print(String name, Func<String> getValue)
        {
            String value = null;
            try
            {
                value = getValue();
            }
            catch (NullReferenceException)
            {
            }
            // Null here covers both an unset value and a caught exception.
            if (value != null)
                Console.WriteLine(name + "=" + value);
            else
                Console.WriteLine(name + " is not set");
        }
    }
}
