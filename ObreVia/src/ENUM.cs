/*
 * Declares the enumerations for connection state, FTP protocol commands, queue actions, program
 * functions, and validation, XML node and namespace kinds.
 */
namespace ObreVia
{
	internal enum AppState {NotConnected, CtrlConnected, DataConnected, Connecting, Initializing}

	internal enum FtpCmd {CWD, DELE, PASS, PORT, 
	RETR, STOR, TYPE, USER, ABOR, LIST, PWD, QUIT, CLOSE,
	CONNECT, RNTO, APPE, RNFR, RMD, MKD, REST, PASV, NULL};

	internal enum QueueCmd {SendFile, GetFile}

	internal enum FtpFunct{GetFile,SendFile,Connect,ShowDir,DeleteDir,CreateDir,
		MivaNorFTPTransfer,Login,Exit,Help,ChangeDir,CurrentDir,
		AppendSendFile, RenameFile, DeleteFile, CommandQueue,QueueSend, QueueGet, PasvShowDir,PasvSendFile,PasvGetFile}

	public enum VALIDATION_ERRORTYPE
	{
		ERROR,
		WARNING,
		/// <summary>
		/// These are aliases, so VALIDATION_ERROR equals ERROR (0) and VALIDATION_WARNING equals
		/// WARNING (1).
		/// </summary>
		VALIDATION_ERROR = ERROR,
		VALIDATION_WARNING = WARNING
	}
	public enum XMLNODE_TYPE
	{
		Element,
		Attribute,
		SimpleType = 2,
		ComplexType = 3
	}
	public enum NAMESPACE_TYPE
	{
		Document,
		External,
		/// <summary>
		/// Nothing equals External (1), so the two compare equal.
		/// </summary>
		Nothing = 1,
		SAME_NAMESPACE = Document,
		DIFFERENT_NAMESPACE = External,
		NONE = Nothing
	}
}
