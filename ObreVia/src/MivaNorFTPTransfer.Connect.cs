using System.Net.Sockets;
using System.Text;

namespace ObreVia
{
    /// FTP Transfer: connecting to the server and sending commands
    public partial class MivaNorFTPTransfer
    {
        // Connects the control connection, reads the welcome banner and logs in
        public MivaNorFTPTransfer(string host, int port, string user, string password)
        {
            appState = AppState.Connecting;
            ctrlConn = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            ctrlConn.Connect(host, port);
            replyCmd = new StringBuilder();
            recvBufferSize = ioBufferSize = sendBufferSize = 4096;
            userName = user;
            passWord = password;
            if (CmdCtrlConnect() && GetWelcomeMsg())
                Login();
        }

        // Remembers the command for the reply handler and sends it; the caller reads the reply
        void SendFtpCmd(FtpCmd cmd, string param, FtpFunct function)
        {
            lastCmdSent = new CmdString(function, cmd, param);
            CmdCtrlSend(Encoding.ASCII.GetBytes(CreateFtpCmd(cmd, param)));
        }
    }
}
