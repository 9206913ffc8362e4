/*
 * Records one queued FTP transfer, fixed at construction: command, parameter, remote directory,
 * local path, both file sizes and transfer type, read back through getters.
 */
using System;

namespace ObreVia
{
	/// <summary>
	/// Summary description for CommandQueueNode.
	/// </summary>
	internal class CommandQueueNode
	{
		private string type;
		private FtpCmd			mCommand;
		private string			localPath;
		private string			parameter;
		private long				lclfp;
		private long				rmtfp;
		private string			remoteDirectory;

		internal CommandQueueNode(FtpCmd cmd, string param, string cwd, string lclPth, long remoteFs, long lclFs, string txType)
		{
			// Any type other than "A", in any case, is stored as "I", so "a" gives "A" and "X"
			// gives "I"; a null txType throws here.
			txType = txType.ToUpper();
			if (txType!="A")
				this.type="I";
			else
				this.type="A";
		
			this.lclfp = lclFs;
			this.rmtfp = remoteFs;
			mCommand				= cmd;
			parameter			= param;
			remoteDirectory	= cwd;
			localPath			= lclPth;
		}
		internal FtpCmd Command
		{
			get {return mCommand;}
		}
		internal string Parameter
		{
			get {return parameter;}
		}
		internal string RemoteDirectory
		{
			get {return remoteDirectory;}
		}
		internal string LocalPath
		{
			get {return localPath;}  
		}
		internal long RemoteFilesize
		{
			get{return this.rmtfp;}
		}
		internal long LocalFilesize
		{
			get{return this.lclfp;}
		}
		internal string Type
		{
			get{return this.type;}
		}
	}
}
