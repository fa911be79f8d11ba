// Stand-in for a breathing-therapy device: starts StandInDevice from the command line and runs until
// Ctrl+C or the process is ended.
using System;
using System.Threading;

namespace DeviceStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var device = new StandInDevice { Verbose = true };
            var port = 6543;
            var usbPort = -1;
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                var value = args[i + 1];
                switch (args[i])
                {
                    case "--port": port = int.Parse(value); break;
                    case "--usb-port": usbPort = int.Parse(value); break;
                    case "--logs": device.LogFolder = value; break;
                    case "--model": device.Model = value; break;
                    case "--serial": device.SerialNumber = value; break;
                    case "--firmware": device.FirmwareVersion = int.Parse(value); break;
                    case "--parameter-version": device.ParameterVersion = int.Parse(value); break;
                    case "--setup-flags": device.SetupFlags = int.Parse(value); break;
                    default:
                        Console.Error.WriteLine("usage: DeviceStandIn.exe [--port 6543] [--usb-port N] [--logs DIR] [--model TREND3] "
                                                + "[--serial DDA1234567] [--firmware 200] [--parameter-version 2003] [--setup-flags 8]");
                        return 2;
                }
            }

            var stopped = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) =>
            {
                e.Cancel = true;
                stopped.Set();
            };
            // Under Mono a plain kill (SIGTERM) ends the process without ProcessExit; Mono.Posix's UnixSignal
            // lets the device leave the Zeroconf registry first.
            const string posix = ", Mono.Posix, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756";
            var signalType = Type.GetType("Mono.Unix.UnixSignal" + posix);
            if (signalType != null)
            {
                var signals = Array.CreateInstance(signalType, 2);
                signals.SetValue(Activator.CreateInstance(signalType, Enum.Parse(Type.GetType("Mono.Unix.Native.Signum" + posix), "SIGTERM")), 0);
                signals.SetValue(Activator.CreateInstance(signalType, Enum.Parse(Type.GetType("Mono.Unix.Native.Signum" + posix), "SIGINT")), 1);
                var waitAny = signalType.GetMethod("WaitAny", new[] { signals.GetType() });
                new Thread(() =>
                {
                    waitAny.Invoke(null, new object[] { signals });
                    stopped.Set();
                }) { IsBackground = true }.Start();
            }
            device.Start(port, usbPort);
            stopped.WaitOne();
            device.Stop();
            return 0;
        }
    }
}
