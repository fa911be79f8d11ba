using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using TaldaLix;

namespace Tests.easySET
{
    /// <summary>
    /// The update server of the tests: Debian's OpenSSH server (package openssh-server; the tests run as root) on
    /// 127.0.0.1 on a free port, with its own configuration and host key. It takes the account the program names,
    /// by a key made for this run, and serves SFTP only, rooted so that the program's remote directory "/easyset/"
    /// is <see cref="RemoteDirectory"/>.
    /// </summary>
    public sealed class UpdateServerFixture : IDisposable
    {
        private const string UserName = "sftp-user";

        private readonly string _serverDirectory;
        private readonly Process _sshd;

        public UpdateServerFixture()
        {
            // sshd accepts a root directory only if root owns each part of its path and nobody else may write
            // there, which rules out the temp folder.
            _serverDirectory = "/run/easyset-update-" + Guid.NewGuid().ToString("N");
            string rootDirectory = Path.Combine(_serverDirectory, "root");
            RemoteDirectory = Path.Combine(rootDirectory, "easyset");
            Directory.CreateDirectory(RemoteDirectory);
            Directory.CreateDirectory("/run/sshd");
            Run("chmod", "755 " + _serverDirectory + " " + rootDirectory);

            string hostKey = Path.Combine(_serverDirectory, "host_key");
            ClientKeyFile = Path.Combine(_serverDirectory, "client_key");
            Run("ssh-keygen", "-q -t ed25519 -N \"\" -f " + hostKey);
            Run("ssh-keygen", "-q -t ed25519 -N \"\" -f " + ClientKeyFile);
            string authorizedKeys = Path.Combine(_serverDirectory, "authorized_keys");
            File.Copy(ClientKeyFile + ".pub", authorizedKeys);
            if (!File.ReadAllText("/etc/passwd").Contains("\n" + UserName + ":"))
            {
                Run("useradd", "--system -M -d / -s /usr/sbin/nologin -p * " + UserName);
            }

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            string config = Path.Combine(_serverDirectory, "sshd_config");
            File.WriteAllText(config,
                "ListenAddress 127.0.0.1\nPort " + Port + "\nHostKey " + hostKey + "\nPidFile none\n" +
                "UsePAM no\nStrictModes no\nPasswordAuthentication no\nKbdInteractiveAuthentication no\n" +
                "AuthorizedKeysFile " + authorizedKeys + "\nAllowUsers " + UserName + "\n" +
                "Subsystem sftp internal-sftp\nForceCommand internal-sftp\nChrootDirectory " + rootDirectory + "\n");
            _sshd = Process.Start(new ProcessStartInfo("/usr/sbin/sshd",
                "-D -f " + config + " -E " + Path.Combine(_serverDirectory, "sshd.log")) { UseShellExecute = false });

            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port))
                    {
                        break;
                    }
                }
                catch (SocketException) when (attempt < 100 && !_sshd.HasExited)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public int Port { get; }

        /// <summary>
        /// The value for the setting EASYSET_UPDATE_SERVER.
        /// </summary>
        public string ServerAddress => "127.0.0.1:" + Port;

        /// <summary>
        /// The server's "/easyset/".
        /// </summary>
        public string RemoteDirectory { get; }

        public string ClientKeyFile { get; }

        /// <summary>
        /// Writes the client key as the program reads it: d10705-2.xkey, encrypted with TaldaLix.Crypto.
        /// </summary>
        public void WriteClientKey(string directory)
        {
            File.WriteAllBytes(Path.Combine(directory, "d10705-2.xkey"), Crypto.EncryptBytes(File.ReadAllBytes(ClientKeyFile)));
        }

        private static void Run(string program, string arguments)
        {
            using (var process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException(program + " " + arguments + " failed with " + process.ExitCode);
                }
            }
        }

        public void Dispose()
        {
            if (!_sshd.HasExited)
            {
                _sshd.Kill();
                _sshd.WaitForExit();
            }
            Directory.Delete(_serverDirectory, true);
        }
    }
}
