using System;
using System.IO;
using System.Reflection;

namespace Grade
{
    // mono Grade.exe <EntryClass> <folder> <rules.xml> <total> [all]
    // e.g. mono Grade.exe GalleRio.MSExcelPing answers rules.xml 10 all
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Returns 2 for wrong usage and 0 after scoring. A failure in loading or scoring
            // throws instead of returning a code.
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: Grade.exe <EntryClass> <folder> <rules.xml> <total> [all]");
                return 2;
            }
            string className = args[0];
            // The scoring assembly is named after the first segment of the namespace (GalleRio.MSExcelPing -> GalleRio.dll).
            string asmName = className.Split('.')[0];
            string dir = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            // The dll is looked up beside Grade.exe, not in the working folder.
            Assembly asm = Assembly.LoadFrom(Path.Combine(dir, asmName + ".dll"));
            // true makes GetType throw for an unknown class instead of returning null.
            Type type = asm.GetType(className, true);
            object ping = Activator.CreateInstance(type);

            Set(ping, "TestPath", args[1]);
            Set(ping, "AnsCont", File.ReadAllText(args[2]));
            // The invariant culture makes "7.5" parse the same on every locale.
            Set(ping, "GetTotalScore", float.Parse(args[3], System.Globalization.CultureInfo.InvariantCulture));
            // Only the exact, case-sensitive word "all" turns AllGM on.
            Set(ping, "AllGM", args.Length > 4 && args[4] == "all");

            // Ping must take no parameters. Its return value is printed as it is.
            object score = type.GetMethod("Ping", Type.EmptyTypes).Invoke(ping, null);
            Console.WriteLine("Score: " + score);
            Console.WriteLine("ShowErr: " + Get(ping, "ShowErr"));
            Console.WriteLine("GradingMessage: " + Get(ping, "GradingMessage"));
            return 0;
        }

        private static void Set(object target, string name, object value)
        {
            PropertyInfo prop = target.GetType().GetProperty(name);
            // The value is converted to the property's own type. A property the class lacks gives
            // null here and throws.
            prop.SetValue(target, Convert.ChangeType(value, prop.PropertyType), null);
        }

        private static object Get(object target, string name)
        {
            // A missing property prints as empty instead of failing.
            return target.GetType().GetProperty(name)?.GetValue(target, null);
        }
    }
}
