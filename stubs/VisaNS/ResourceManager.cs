// Stand-in for NI-VISA's ResourceManager and VisaException. The USB bus is the setting
// VISA_RESOURCES: the attached resource names, separated by ';'.
using System;
using System.Linq;
using System.Text.RegularExpressions;
namespace NationalInstruments.VisaNS
{
    public class VisaException : Exception
    {
        public VisaException(string message) : base(message) { }
    }

    public class ResourceManager
    {
        public static ResourceManager GetLocalManager()
        {
            return new ResourceManager();
        }

        static string[] Attached()
        {
            return (Environment.GetEnvironmentVariable("VISA_RESOURCES") ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries);
        }

        // '?' is any one character, '*' repeats what stands before it, the rest is literal.
        public string[] FindResources(string expression)
        {
            string pattern = "^" + string.Concat(expression.Select(c => c == '?' ? "." : c == '*' ? "*" : Regex.Escape(c.ToString()))) + "$";
            string[] found = Attached().Where(name => Regex.IsMatch(name, pattern, RegexOptions.IgnoreCase)).ToArray();
            if (found.Length == 0)
                throw new VisaException("No resource matches the expression " + expression);
            return found;
        }

        public Session Open(string resourceName)
        {
            if (!Attached().Contains(resourceName, StringComparer.OrdinalIgnoreCase))
                throw new VisaException("Resource not attached: " + resourceName);
            return new MessageBasedSession(new M3500A(resourceName.Split("::")[3]));
        }
    }
}
