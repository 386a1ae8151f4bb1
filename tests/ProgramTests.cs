/*
 * Runs the console program in-process against the VISA stubs: Run sets the stub settings, swaps
 * the console for strings, invokes the entry point and returns the printed text for the tests to
 * search.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;
namespace ConsoleApplication1.Tests
{
    // One class: the tests share the console and the settings.
    public class ProgramTests
    {
        /// <summary>
        /// Its vendor and product fields differ from the meter search expression, so this resource
        /// is never matched.
        /// </summary>
        const string Other = "USB0::0x0957::0x0607::MY0001::INSTR";

        static string Run(string resources)
        {
            Environment.SetEnvironmentVariable("VISA_RESOURCES", resources);
            // The stub formats 0.25 as +2.50000000E-01, the reading checked below.
            Environment.SetEnvironmentVariable("M3500A_VOLT_DC", "0.25");
            Environment.SetEnvironmentVariable("M3500A_FREQ", "50");
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            Console.SetIn(new StringReader(""));
            Assembly.Load("ConsoleApplication1").EntryPoint.Invoke(null, new object[] { new string[0] });
            return output.ToString();
        }

        [Fact]
        public void ReadsDcVoltageFromTheFirstMeter()
        {
            string output = Run(Other + ";USB0::0x164E::0x0DAD::TW0007::INSTR;USB0::0x164E::0x0DAD::TW0008::INSTR");
            Assert.Contains(" Query *idn? :\n --> STAND-IN,M3500A,TW0007,0\n", output);
            Assert.Contains(" Read in the measurement :\n --> +2.50000000E-01\n", output);
        }

        [Fact]
        public void EndsWithTheMessageWhenNoMeterIsAttached()
        {
            // With only Other attached nothing matches, so the identity query must never be
            // reached.
            string output = Run(Other);
            Assert.Contains("USB0::0x164E::0x0DAD::?*", output);
            Assert.DoesNotContain("Query *idn?", output);
        }
    }
}
