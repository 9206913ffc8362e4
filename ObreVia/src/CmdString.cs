/*
 * Holds one FTP request: the program function it serves, the protocol command and that command's
 * parameter string.
 */
namespace ObreVia
{
	/// <summary>
	/// Summary description for CommandString.
	/// </summary>
	internal struct CmdString 
	{
		public FtpCmd cmd;
		public string param;
		public FtpFunct function;
    
		internal CmdString(FtpFunct ftpFunct, FtpCmd ftpCmd, string parm)
		{
			this.function = ftpFunct;
			this.cmd = ftpCmd;
			this.param = parm;
		}
	}
}
