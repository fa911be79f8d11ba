// Stand-in for the Zeroconf (mDNS) library, which is not available here and whose multicast must not
// leave this machine. It resolves the services that stand-in devices on this machine announce in a
// registry file (path in the environment variable EASYSET_ZEROCONF_REGISTRY), one line per service:
// name|address|port|key=value;key=value... Only the members the project calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Zeroconf
{
    public interface IService
    {
        string Name { get; }

        int Port { get; }

        /// <summary>The TXT records of the service.</summary>
        IReadOnlyList<IReadOnlyDictionary<string, string>> Properties { get; }
    }

    public interface IZeroconfHost
    {
        string DisplayName { get; }

        string IPAddress { get; }

        /// <summary>The services of the host, keyed by protocol (e.g. "_tlv._tcp.local.").</summary>
        IReadOnlyDictionary<string, IService> Services { get; }
    }

    public static class ZeroconfResolver
    {
        /// <summary>Environment variable naming the registry file.</summary>
        public const string RegistryVariable = "EASYSET_ZEROCONF_REGISTRY";

        /// <summary>
        /// Returns one host per announced service of the given protocol (the registry holds the
        /// announcements of TLV device stand-ins). The registry is read up to retries times, waiting
        /// retryDelayMilliseconds while it is busy; no file gives no hosts.
        /// </summary>
        public static async Task<IReadOnlyList<IZeroconfHost>> ResolveAsync(string protocol, TimeSpan scanTime, int retries, int retryDelayMilliseconds)
        {
            var path = Environment.GetEnvironmentVariable(RegistryVariable);
            var hosts = new List<IZeroconfHost>();
            if (string.IsNullOrEmpty(path))
            {
                return hosts;
            }

            for (var attempt = 0; attempt < Math.Max(1, retries); attempt++)
            {
                try
                {
                    if (!File.Exists(path))
                    {
                        return hosts;
                    }
                    string text;
                    using (var file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (var reader = new StreamReader(file))
                    {
                        text = reader.ReadToEnd();
                    }
                    foreach (var line in text.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0))
                    {
                        var host = ParseLine(protocol, line);
                        if (host != null)
                        {
                            hosts.Add(host);
                        }
                    }
                    return hosts;
                }
                catch (IOException)
                {
                    await Task.Delay(retryDelayMilliseconds);
                }
            }
            return hosts;
        }

        private static IZeroconfHost ParseLine(string protocol, string line)
        {
            var fields = line.Split('|');
            if (fields.Length < 4 || !int.TryParse(fields[2], out var port))
            {
                return null;
            }
            var properties = new Dictionary<string, string>();
            foreach (var pair in fields[3].Split(';').Where(p => p.Length > 0))
            {
                var separator = pair.IndexOf('=');
                if (separator > 0)
                {
                    properties[pair.Substring(0, separator)] = pair.Substring(separator + 1);
                }
            }
            var service = new Service(fields[0], port, new List<IReadOnlyDictionary<string, string>> { properties });
            return new Host(fields[0], fields[1], new Dictionary<string, IService> { { protocol, service } });
        }

        private sealed class Service : IService
        {
            internal Service(string name, int port, IReadOnlyList<IReadOnlyDictionary<string, string>> properties)
            {
                Name = name;
                Port = port;
                Properties = properties;
            }

            public string Name { get; }

            public int Port { get; }

            public IReadOnlyList<IReadOnlyDictionary<string, string>> Properties { get; }
        }

        private sealed class Host : IZeroconfHost
        {
            internal Host(string displayName, string ipAddress, IReadOnlyDictionary<string, IService> services)
            {
                DisplayName = displayName;
                IPAddress = ipAddress;
                Services = services;
            }

            public string DisplayName { get; }

            public string IPAddress { get; }

            public IReadOnlyDictionary<string, IService> Services { get; }
        }
    }
}
