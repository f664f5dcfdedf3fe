// Stand-in for the WinSCP .NET assembly (WinSCP.SessionOptions, WinSCP.Session), which drives the WinSCP program and
// cannot be had here: it opens the SSH connection and runs commands through SSH.NET. Only password sign-in; a host key
// is accepted only when GiveUpSecurityAndAcceptAnySshHostKey is set (the stand-in takes no fingerprint), otherwise
// Open fails. A refused or unreachable host makes Open throw.
using System;
using Renci.SshNet;

namespace WinSCP
{
    public enum Protocol
    {
        Scp
    }

    public sealed class SessionOptions
    {
        public Protocol Protocol { get; set; }

        public string HostName { get; set; }

        /// <summary>0 means the protocol's default port, 22.</summary>
        public int PortNumber { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public bool GiveUpSecurityAndAcceptAnySshHostKey { get; set; }
    }

    public sealed class Session : IDisposable
    {
        private SshClient _client;

        /// <summary>Connects and signs in; the connection attempt gives up after 15 seconds, as WinSCP's default.</summary>
        public void Open(SessionOptions sessionOptions)
        {
            if (this._client != null)
            {
                throw new InvalidOperationException("Session is already opened");
            }
            int port = sessionOptions.PortNumber == 0 ? 22 : sessionOptions.PortNumber;
            ConnectionInfo connectionInfo = new ConnectionInfo(sessionOptions.HostName, port, sessionOptions.UserName,
                new PasswordAuthenticationMethod(sessionOptions.UserName, sessionOptions.Password ?? string.Empty));
            connectionInfo.Timeout = TimeSpan.FromSeconds(15);
            SshClient client = new SshClient(connectionInfo);
            bool acceptAnyHostKey = sessionOptions.GiveUpSecurityAndAcceptAnySshHostKey;
            client.HostKeyReceived += (sender, e) => e.CanTrust = acceptAnyHostKey;
            try
            {
                client.Connect();
            }
            catch
            {
                client.Dispose();
                throw;
            }
            this._client = client;
        }

        /// <summary>Runs the command on the remote host and waits for it to end.</summary>
        public void ExecuteCommand(string command)
        {
            if (this._client == null)
            {
                throw new InvalidOperationException("Session is not opened");
            }
            using (SshCommand sshCommand = this._client.CreateCommand(command))
            {
                sshCommand.Execute();
            }
        }

        public void Dispose()
        {
            if (this._client != null)
            {
                this._client.Disconnect();
                this._client.Dispose();
                this._client = null;
            }
        }
    }
}
