// Stand-in for NI-VISA's Session and MessageBasedSession: text commands to and replies from the meter.
using System;
namespace NationalInstruments.VisaNS
{
    public abstract class Session : IDisposable
    {
        public abstract void Dispose();
    }

    public class MessageBasedSession : Session
    {
        M3500A meter;

        internal MessageBasedSession(M3500A meter)
        {
            this.meter = meter;
        }

        public void Write(string command)
        {
            meter.Write(command);
        }

        public string ReadString()
        {
            // Throws at once with no reply pending, where NI-VISA waits out the timeout.
            string reply = meter.Reply ?? throw new VisaException("Timeout expired before the read operation completed.");
            meter.Reply = null;
            return reply;
        }

        public override void Dispose()
        {
            meter = null;
        }
    }
}
