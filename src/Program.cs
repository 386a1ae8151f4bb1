/*
 * Opens a VISA session to the first USB instrument matching a fixed resource pattern, reads its
 * identity, sends a series of configuration commands and prints one reading. All commands go as
 * text over one MessageBasedSession. Fixed Thread.Sleep pauses give the instrument time between
 * writes and before each read. The session is returned to local control and disposed before
 * waiting for Enter.
 */
using System;
using NationalInstruments.VisaNS;
using System.Threading;
namespace ConsoleApplication1
{
    class Program
    {
        static void Main(string[] args)
        {
            MessageBasedSession mySession;
            string idn;
            string readstring = "";
            string res;
            string[] arrayResources;


            Console.WriteLine("\n ###########   Start Visual Studio 2005 C Sharp Example   ###########");
            Console.WriteLine(" This Example check the Multimeter M3500A On USB port and");
            Console.WriteLine(" identify the first connected DMM device, configure the DMM functions.\n");
            
            //create a new connection
            try
            {
                // This first search only serves as a check: if it throws, the message is printed
                // and Main returns before any session is opened.
                ResourceManager.GetLocalManager().FindResources("USB0::0x164E::0x0DAD::?*");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return;
            }
            // The search runs again to keep its result, and only the first match at index 0 is
            // used.
            arrayResources = ResourceManager.GetLocalManager().FindResources("USB0::0x164E::0x0DAD::?*");
            res = arrayResources[0];
            // Open returns a general session, and the cast to MessageBasedSession gives access to
            // the Write and ReadString text calls.
            mySession = (MessageBasedSession)ResourceManager.GetLocalManager().Open(res);
            mySession.Write("*idn?");
            Thread.Sleep(200);
            idn = mySession.ReadString();
            Console.WriteLine(" Query *idn? :");
            Console.WriteLine(" --> " + idn);

 
            // Set the measuring sample count
            mySession.Write("SAMP:COUN 1");
            Console.WriteLine(" --> Set the sample count = 1");
            Thread.Sleep(1000);

            // Configure the function VOLTAGE AC 10V, RES 0.01V
            mySession.Write("CONF:VOLT:AC 10,0.01");

            Console.WriteLine(" --> Set the configure function VOLTage AC, range 0.1");

            Thread.Sleep(2000);
      
            // Configure the function FREQuency
            mySession.Write("CONF:FREQ");

            Console.WriteLine(" --> Set the configure function FREQuency");
            Thread.Sleep(2000);

            // Configure the function CURRent DC 0.1A, RES 0.01A
            mySession.Write("CONF:CURR:DC 0.1,0.01");
            Console.WriteLine(" --> Set the configure function CURRent DC, range 1");
            Thread.Sleep(1000);

            // Configure the function VOLTage DC 1V, RES 0.1V
            mySession.Write("CONF:VOLT:DC 1,0.1");
            Console.WriteLine(" --> Set the configure function VOLTage DC, range 0.1");
            Thread.Sleep(1000);

            // Read the measurement
            mySession.Write("read?");
            Thread.Sleep(200);
            // Each CONF command replaces the previous function, so this reading comes from the
            // last setting, DC voltage with range 1 and resolution 0.1.
            readstring = mySession.ReadString();
                     
            Console.WriteLine(" Read in the measurement :");
            Console.WriteLine(" --> " + readstring);
           
        
            // Clean up
            mySession.Write("system:local");

            // Dispose runs after system:local because that command needs the session still open.
            mySession.Dispose();
            
            Console.WriteLine(" Press any key ...");             
            Console.ReadLine();
            
        }
    }
}
