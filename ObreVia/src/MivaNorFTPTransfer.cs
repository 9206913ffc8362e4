using System;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace ObreVia
{
    /// FTP Transfer
    /// Utilizes Socket Objects
    public partial class MivaNorFTPTransfer
    {

        /// <summary>
        /// Replaced on every ShowDir call with the FileInfoNode entries that parsed; FileExists
        /// searches it, and SendFile and EnqueueTxCommand reject an upload when it holds more than
        /// one entry.
        /// </summary>
        ArrayList dirListing = new ArrayList(); // used to contain the contents of a parsed directory
        /// <summary>
        /// Holds CommandQueueNode items in run order: EnqueueTxCommand appends, DequeueCommand and
        /// SwapCommand edit by zero-based index, ClearCommandQueue empties it, and
        /// ExecuteCommandQueue walks it front to back without removing anything.
        /// </summary>
        ArrayList mCommandQueue = new ArrayList();

        Socket ctrlConn;  // Used to handle the command & control connection betweeen client & server
        Socket dataConn;  // Used by server to retrieve a connecion via Accept() to handle the data connection
        Socket txConn;    // Used for passive connections & for data connection with server

        /// <summary>
        /// In the code shown, appState is only written, by CmdCtrlConnect.
        /// </summary>
        AppState appState; // Holds the state of the application

        /// <summary>
        /// May hold received text that runs past the current reply, even several replies;
        /// CmdCtrlRecvCmd takes exactly one CRLF-terminated line off its front per call, so it must
        /// exist before the first receive and must keep its leftover text between calls.
        /// </summary>
        StringBuilder replyCmd; // buffer to hold command responses from the server

        // Standard ftp text prefixes
        string STATUS = "[#] ";
        string COMMAND = "[>] ";
        /// <summary>
        /// CFTP starts the client's own console messages and ERROR starts the messages for a
        /// refused or failed action.
        /// </summary>
        string CFTP = "[cFTP]  ";
        string ERROR = "[!] ";
        string REPLY = "";
        /// <summary>
        /// ShowDir resets this to empty before each listing; the 125 and 150 handlers replace it
        /// with the text received for LIST, and ShowDir parses it after the reply chain returns.
        /// </summary>
        StringBuilder rDir; // directory listing from the server

        string userName = null; // username to be used to login to the server
        string passWord = null; // password associated with the username

        /// <summary>
        /// Set only from the quoted path in a 257 reply to PWD. The "cd" command, GetFileFromServer
        /// and EnqueueTxCommand read it, so a PWD reply must have set it before they are used,
        /// because EndsWith on a null string throws.
        /// </summary>
        string cwd = null; // the current working directory
        /// <summary>
        /// ShowDir stores the trimmed remote path here, and the dispatcher sends this field with
        /// LIST, RETR, STOR and APPE, so it has to name the target before the TYPE command that
        /// starts the chain.
        /// </summary>
        string filename; // name of file to transmit if specifed in command line
        string renTo; // used during renaming: the new name
        string renFrom; // used during renaming: the old name
        /// <summary>
        /// Every reply passed to ProcessFtpRply is stored here, including each reply in a nested
        /// chain, so it ends up holding the last one handled.
        /// </summary>
        string lastCmdRecv = "";

        /// <summary>
        /// recvBufferSize is the chunk size for each Receive; ioBufferSize is both the file read
        /// size when sending and the amount buffered before a write when receiving; sendBufferSize
        /// caps a single Send. All must be positive before any transfer, or the array sizes and
        /// loops fail.
        /// </summary>
        int recvBufferSize;
        int ioBufferSize;
        int sendBufferSize;

        /// <summary>
        /// ProcessFtpRply reads cmd and function from this to decide what a reply answers; for
        /// example a 200 reply means "open a data connection" after TYPE but "send the transfer
        /// command" after PORT.
        /// </summary>
        CmdString lastCmdSent;
        /// <summary>
        /// The file side of a transfer: the caller opens it before the TYPE command,
        /// DataCtrlSendBin reads from its current Position, DataCtrlRecvBin writes to it, and both
        /// of those close it when the data connection ends.
        /// </summary>
        FileStream ioStream;
        /// <summary>
        /// Set true by a 350 reply and false by a 502 reply to the REST 0 that Login sends; GetFile
        /// and the dispatcher only send REST before RETR when this is true.
        /// </summary>
        bool canResume;
        /// <summary>
        /// True only while GetFile's resume branch runs; together with canResume it makes the
        /// dispatcher send REST with the local file length instead of RETR.
        /// </summary>
        bool resumeFile = false;
        /// <summary>
        /// Set true only for the length of the listing that FileExists runs.
        /// </summary>
        bool hidden;
        /// <summary>
        /// Cleared by a 502 reply to APPE; EnqueueTxCommand and SendFile read it before choosing an
        /// append.
        /// </summary>
        bool canAppend = true;
        bool autoResume = false;
        bool autoAppend = false;

        /// <summary>
        /// Read on every 200 reply to TYPE to choose PASV or PORT, and by the 125 and 150 handlers
        /// to decide whether to accept an incoming data connection first; the "pasv" console
        /// command flips it.
        /// </summary>
        bool pasvMode = true; // enable or disable passive mode

        /// <summary>
        /// Set by ExecuteCommandQueue before each item runs; when the function is CommandQueue the
        /// dispatcher reads its Type for the TYPE command and its Command and Parameter to choose
        /// the transfer.
        /// </summary>
        CommandQueueNode currentQueueNode = null;

        #region Login to Server

        // Identifies the client to the ftp server
        void Login()
        {


            // Close active data conn if it exists
            CloseDataConn();

            // Send a user command with this user's username
            SendFtpCmd(FtpCmd.USER, userName, FtpFunct.Login);
            // The USER reply drives the rest of the login inside this one call: 331 makes the
            // dispatcher send PASS with passWord, and 230 to either USER or PASS makes it send
            // PWD, so both credentials are no longer needed once it returns.
            ProcessFtpRply(CmdCtrlRecvCmd());
            userName = null;
            passWord = null;

            // REST 0 probes whether the server supports restarts: a 350 reply sets canResume true,
            // a 502 sets it false, and any other reply leaves it unchanged.
            SendFtpCmd(FtpCmd.REST, "0", FtpFunct.Login);
            ProcessFtpRply(CmdCtrlRecvCmd());

            // The 257 reply to PWD stores the quoted directory in cwd, so relative paths typed
            // later are joined to the server's login directory.
            SendFtpCmd(FtpCmd.PWD, "", FtpFunct.Login);
            ProcessFtpRply(CmdCtrlRecvCmd());
        }

        #endregion Login to Server

        #region FTP command queue

        /// <summary>
        /// Runs every queued item in order. For each one the local file is opened first, then CWD
        /// is sent with function CommandQueue; its 250 reply makes the dispatcher send TYPE with
        /// the node's Type, open a data connection, and send the transfer command chosen by
        /// currentQueueNode.Command. The whole exchange completes inside ProcessFtpRply, so the
        /// Close after it happens once the transfer is over. Items stay in the queue after running.
        /// </summary>
        void ExecuteCommandQueue()
        {

            foreach (CommandQueueNode currCmd in mCommandQueue)
            {

                currentQueueNode = currCmd;

                switch (currCmd.Command)
                {
                    case FtpCmd.STOR:
                        // FileMode.Open leaves Position at 0, so the whole local file is sent; it
                        // throws FileNotFoundException if the file was removed after it was
                        // queued.
                        ioStream = new FileStream(currCmd.LocalPath, FileMode.Open);
                        SendFtpCmd(FtpCmd.CWD, currCmd.RemoteDirectory, FtpFunct.CommandQueue);
                        // Process Changed Dir Reply
                        ProcessFtpRply(CmdCtrlRecvCmd());
                        ioStream.Close();
                        break;
                    case FtpCmd.APPE:
                        ioStream = new FileStream(currCmd.LocalPath, FileMode.Open);
                        // DataCtrlSendBin sends from the current Position, so only the bytes past
                        // RemoteFilesize are appended; for a 10,000-byte local file and a
                        // 4,000-byte remote one, 6,000 bytes go out.
                        ioStream.Position = currCmd.RemoteFilesize;
                        SendFtpCmd(FtpCmd.CWD, currCmd.RemoteDirectory, FtpFunct.CommandQueue);
                        // Process Changed Dir Reply
                        ProcessFtpRply(CmdCtrlRecvCmd());
                        ioStream.Close();
                        break;
                    case FtpCmd.REST:
                        // FileMode.Append opens at the end, so Position equals the local length
                        // and the dispatcher's REST carries it; a 4,000-byte partial file gives
                        // "REST 4000".
                        ioStream = new FileStream(currCmd.LocalPath, FileMode.Append);
                        SendFtpCmd(FtpCmd.CWD, currCmd.RemoteDirectory, FtpFunct.CommandQueue);
                        ProcessFtpRply(CmdCtrlRecvCmd());
                        ioStream.Close();
                        break;
                    case FtpCmd.RETR:
                        // FileMode.Create creates the file or truncates an existing one before
                        // DataCtrlRecvBin writes into it.
                        ioStream = new FileStream(currCmd.LocalPath, FileMode.Create);
                        SendFtpCmd(FtpCmd.CWD, currCmd.RemoteDirectory, FtpFunct.CommandQueue);
                        ProcessFtpRply(CmdCtrlRecvCmd());
                        ioStream.Close();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Checks one transfer and appends a node for it. Returns true only when a node was added,
        /// and false when the local file is missing for a send, the remote file is missing for a
        /// get, the remote entry is a directory, or cmd is neither SendFile nor GetFile. Each check
        /// runs a listing through FileExists, so it talks to the server and replaces dirListing and
        /// filename. Each node captures cwd as it is at this moment.
        /// </summary>
        bool EnqueueTxCommand(QueueCmd cmd, string parameter, string localPath)
        {

            CommandQueueNode newCommand = null;
            FileInfo file = null;
            bool exists = false;
            FileInfoNode nfo = null;

            switch (cmd)
            {
                case QueueCmd.SendFile:
                    // check to see if local file exists
                    file = new FileInfo(localPath);
                    // The local file is checked before any traffic on the control connection.
                    if (file.Exists == false)
                        return false;

                    // check to see if the remote file exists
                    exists = FileExists(parameter, out nfo);

                    // throw error if remote is directory or multiple items exist
                    if (nfo.IsDirectory == true || dirListing.Count > 1)
                        return false;

                    // When the remote name matched, the node records the remote size from
                    // nfo.Size.
                    if (exists)
                    {
                        // localAction is fixed to 'o', so an existing remote file is queued as
                        // STOR and overwritten from the start of the local file.
                        char localAction = 'o';
                        switch (localAction)
                        {
                            // overwrite file
                            case 'o':
                                // create command queue node
                                newCommand = new CommandQueueNode(FtpCmd.STOR, parameter, cwd, localPath, nfo.Size, 0, "I");
                                // enqueue
                                mCommandQueue.Add(newCommand);
                                return true;

                            // resume the transfer or append to file
                            case 'r':
                                if (canAppend == false)
                                    break;
                                // create command queue node
                                newCommand = new CommandQueueNode(FtpCmd.APPE, parameter, cwd, localPath, nfo.Size, file.Length, "I");

                                // enqueue
                                mCommandQueue.Add(newCommand);
                                return true;

                            // abort file
                            case 'a':
                                return false;
                        }
                    }


                    // create command queue node
                    newCommand = new CommandQueueNode(FtpCmd.STOR, parameter, cwd, localPath, 0, file.Length, "I");

                    // enqueue
                    mCommandQueue.Add(newCommand);

                    // A remote file that did not match is queued as STOR with 0 where the
                    // existing-file case passes nfo.Size, plus the local length.
                    return true;
                case QueueCmd.GetFile:

                    // The remote parameter is listed, so filename and dirListing now describe this
                    // path; the get fails when no entry matched.
                    exists = FileExists(parameter, out nfo);
                    if (exists == false)
                        return false;

                    // throw error if remote is directory or multiple items exist
                    if (nfo.IsDirectory == true)
                        return false;

                    // An existing local file only changes the console message; the queued node is
                    // a RETR either way.
                    file = new FileInfo(localPath);
                    if (file.Exists)
                    {
                        char localAction = 'o'; // initial value = always overwrite
                        // The resume choice is offered only when the server accepted REST at
                        // login; no answer is read from the console, and localAction stays 'o'.
                        if (canResume)
                            Console.WriteLine("{0}{1} exists. [o]verwrite, [r]esume, [a]bort", ERROR, file.Name);
                        else
                            Console.WriteLine("{0}{1} exists. [o]verwrite, [a]bort", ERROR, file.Name);

                        switch (localAction)
                        {
                            // overwrite file
                            case 'o':
                                // create command queue node
                                newCommand = new CommandQueueNode(FtpCmd.RETR, parameter, cwd, localPath, nfo.Size, 0, "I");
                                // enqueue
                                mCommandQueue.Add(newCommand);
                                return true;

                            // resume the transfer
                            case 'r':
                                if (canResume == false)
                                    break;
                                // create command queue node
                                newCommand = new CommandQueueNode(FtpCmd.REST, parameter, cwd, localPath, nfo.Size, file.Length, "I");

                                // enqueue
                                mCommandQueue.Add(newCommand);
                                return true;

                            // abort file
                            case 'a':
                                return false;
                        }
                    }

                    // create command queue node
                    newCommand = new CommandQueueNode(FtpCmd.RETR, parameter, cwd, localPath, nfo.Size, 0, "I");

                    // enqueue
                    mCommandQueue.Add(newCommand);

                    // With no local file, the download is queued as a plain RETR that will create
                    // it.
                    return true;
                default:
                    return false;
            }
        }

        void ViewCommandQueue()
        {
            int i = 0;
            foreach (CommandQueueNode x in mCommandQueue)
            {
                i++;
            }
        }


        /// <summary>
        /// An index outside the queue is ignored, so "removequeueitem" with a non-numeric or empty
        /// parameter, parsed as -1, removes nothing; the items after the removed one move down by
        /// one place.
        /// </summary>
        void DequeueCommand(int index)
        {
            if (index < 0 || index >= mCommandQueue.Count)
                return;

            mCommandQueue.RemoveAt(index);
        }

        /// <summary>
        /// Returns false without changing the queue if either index is out of range. With three
        /// items, SwapCommand(0, 2) exchanges the first and last; equal indexes leave the queue as
        /// it was and still return true.
        /// </summary>
        bool SwapCommand(int swapA, int withB)
        {
            if (swapA < 0 || swapA >= mCommandQueue.Count)
                return false;
            if (withB < 0 || withB >= mCommandQueue.Count)
                return false;

            CommandQueueNode temp = (CommandQueueNode)mCommandQueue[swapA];
            mCommandQueue[swapA] = mCommandQueue[withB];
            mCommandQueue[withB] = temp;
            return true;
        }

        void ClearCommandQueue()
        {
            mCommandQueue.Clear();
        }
        #endregion FTP command queue


        /// Runs in a continuous loop
        /// Gets user input and builds & sends a corresponding command to the server
        /// Takes optional parameter for command (file, directory)
        /// Breaks on exit or relogin
        void FtpCmdBuilder()
        {
            // The loop ends only through the "exit" and "relogin" branches, which return.
            while (true)
            {

                string command = "";
                string parameter = "";

                string input = Console.ReadLine();
                // The line is split at its first space: "ren old name.txt" gives command "ren" and
                // parameter "old name.txt"; a line with no space is all command and leaves
                // parameter empty.
                if (input.IndexOf(" ") >= 0)
                {
                    command = input.Substring(0, input.IndexOf(" "));
                    if (input.Length > command.Length)
                        parameter = input.Substring(command.Length + 1);
                }
                else
                    command = input;
                // Only the command is lower-cased; the parameter keeps its case because it is
                // passed on as a path.
                command = command.ToLower();


                switch (command)
                {

                    case "pasv":
                        // The new mode applies from the next data connection, because it is read
                        // on each 200 reply to TYPE.
                        pasvMode = !pasvMode;
                        if (pasvMode)
                            Console.WriteLine("PASV mode enabled");
                        else
                            Console.WriteLine("PASV mode disabled");
                        break;

                    case "send":
                        SendFile();
                        break;
                    case "queuesend":
                        {
                            // The remote name is the chosen local file's name, in the current
                            // remote directory.
                            OpenFileDialog dlg = new OpenFileDialog();
                            dlg.Filter = "All files (*.*)|*.*";
                            dlg.DefaultExt = "*";
                            if (dlg.ShowDialog() != DialogResult.OK)
                                break;

                            FileInfo nfo = new FileInfo(dlg.FileName);


                            // EnqueueTxCommand lists nfo.Name on the server and checks it before a
                            // node is queued.
                            if (EnqueueTxCommand(QueueCmd.SendFile, nfo.Name, dlg.FileName))
                                Console.WriteLine("{0}Command queued", CFTP);
                            else
                                Console.WriteLine("{0}Command not queued", ERROR);
                            break;
                        }
                    case "queueget":
                        {

                            SaveFileDialog dlg = new SaveFileDialog();

                            // preprocess the parameter string
                            string name = parameter;
                            // Trailing slashes, then trailing spaces, then leading spaces are
                            // removed, and the last path segment becomes the suggested local name:
                            // "  pub/docs/a.txt" suggests "a.txt".
                            while (name.EndsWith("/") == true)
                                name = name.Remove(name.Length - 1, 1);
                            while (name.EndsWith(" ") == true)
                                name = name.Remove(name.Length - 1, 1);
                            while (name.StartsWith(" ") == true)
                                name = name.Remove(0, 1);
                            name = name.Substring(name.LastIndexOf('/') + 1);

                            dlg.Filter = "All files (*.*)|*.*";
                            dlg.DefaultExt = "*";
                            dlg.FileName = name;
                            if (dlg.ShowDialog() != DialogResult.OK)
                                break;

                            // The untrimmed parameter is what gets listed and later sent with
                            // RETR.
                            if (EnqueueTxCommand(QueueCmd.GetFile, parameter, dlg.FileName))
                                Console.WriteLine("{0}Command queued", CFTP);
                            else
                                Console.WriteLine("{0}Command not queued", ERROR);
                            break;
                        }
                    case "viewqueue":
                        ViewCommandQueue();
                        break;
                    case "removequeueitem":
                        {
                            // parameter should be an index number
                            int pos = 0;
                            try
                            {
                                // Convert.ToInt32 throws FormatException for text and for an empty
                                // parameter; -1 then makes DequeueCommand ignore the request.
                                pos = Convert.ToInt32(parameter);
                            }
                            catch (System.Exception)
                            {
                                pos = -1;
                            }
                            DequeueCommand(pos);
                            break;
                        }
                    case "startqueue":
                        // Runs every item in the queue; running "startqueue" again repeats the
                        // same transfers because nothing is dequeued.
                        ExecuteCommandQueue();
                        break;

                    case "get":
                        // An empty SaveToFolder makes GetFile ask for the local path with a save
                        // dialog.
                        GetFile(parameter, "");
                        break;


                    case "cd":

                        StringBuilder nuDir = null;
                        // An absolute path such as "/etc" is sent as it is; any other is joined
                        // to cwd, so ".." becomes "cwd/..".
                        if (parameter.StartsWith("/") == false)
                        {
                            // Both branches give one separator: "/pub/" with "docs" and "/pub"
                            // with "docs" both become "/pub/docs".
                            if (cwd.EndsWith("/"))
                            {
                                nuDir = new StringBuilder();
                                nuDir.Append(cwd);
                                nuDir.Append(parameter);
                                parameter = nuDir.ToString();
                            }
                            else
                            {
                                nuDir = new StringBuilder();
                                nuDir.Append(cwd);
                                nuDir.Append("/");
                                nuDir.Append(parameter);
                                parameter = nuDir.ToString();
                            }
                        }
                        // After CWD, CurrentDir sends PWD so cwd comes from the server's 257 reply
                        // rather than from the joined string.
                        ChangeDir(parameter);
                        CurrentDir();
                        break;


                    case "pwd":
                        // Sent with the Login function, but the 257 handler stores cwd for any
                        // function.
                        SendFtpCmd(FtpCmd.PWD, "", FtpFunct.Login);
                        ProcessFtpRply(CmdCtrlRecvCmd());
                        break;


                    case "mkdir":
                        CreateDir(parameter);
                        break;


                    case "rmdir":
                        DeleteDir(parameter);
                        break;


                    case "exit":
                        // The 221 reply to QUIT closes the control socket inside Exit, so the loop
                        // returns.
                        Exit();
                        return;


                    case "del":
                        DeleteFile(parameter);
                        break;
                    case "help":
                        break;
                    case "cwd":
                        Console.WriteLine(cwd);
                        break;
                    case "dir":
                        ShowDir(parameter);
                        break;
                    case "relogin":
                        // Login is rerun with the credential fields as they are now, and the loop
                        // is left.
                        Login();
                        return;
                    case "ren":
                        // The new name is read from the next console line; RenameFile ignores an
                        // empty old or new name.
                        Console.Write("{0}Rename \"{1}\" to: ", CFTP, parameter);
                        RenameFile(parameter, Console.ReadLine());
                        break;



                    default:
                        // Unknown commands, including an empty line, end up here.
                        Console.WriteLine("{0}Invalid mCommand", ERROR);
                        break;
                }
            }
        }




        // builds and sends a current directory command string to the server


        void CurrentDir()
        {
            // The 257 reply updates cwd.
            SendFtpCmd(FtpCmd.PWD, "", FtpFunct.CurrentDir);
            ProcessFtpRply(CmdCtrlRecvCmd());
        }

        /// <summary>
        /// Closes both data-side sockets and leaves the control connection open. Each Close has its
        /// own catch, so a socket that was never created or already failed does not stop the other
        /// from being closed.
        /// </summary>
        void CloseDataConn()
        {
            try
            {
                txConn.Close();
            }
            catch (System.Exception)
            {
            }

            try
            {
                dataConn.Close();
            }
            catch (System.Exception)
            {
            }
        }


        // sends exit command to the server
        // exits
        void Exit()
        {
            // A 221 reply to QUIT makes the dispatcher close the control socket; the data sockets
            // are then closed as well.
            SendFtpCmd(FtpCmd.QUIT, "", FtpFunct.Exit);
            ProcessFtpRply(CmdCtrlRecvCmd());
            CloseDataConn();
        }


        /// <summary>
        /// Lists a remote path and parses the result. Trailing slashes, trailing spaces and leading
        /// spaces are trimmed first, so " pub/ " becomes "pub", and the trimmed path is saved in
        /// filename for the LIST command. TYPE A starts the reply chain: 200 opens a data
        /// connection, LIST is sent, and the 125 or 150 handler fills rDir; once the chain returns,
        /// each line is parsed into dirListing.
        /// </summary>
        void ShowDir(string theFile)
        {


            // preprocess the parameter string
            while (theFile.EndsWith("/") == true)
                theFile = theFile.Remove(theFile.Length - 1, 1);
            while (theFile.EndsWith(" ") == true)
                theFile = theFile.Remove(theFile.Length - 1, 1);
            while (theFile.StartsWith(" ") == true)
                theFile = theFile.Remove(0, 1);

            // save full path to file
            filename = theFile;
            // rDir starts empty so that a failed listing cannot leave an earlier result to be
            // parsed.
            rDir = new StringBuilder();

            // send data type command - ascii for dir
            SendFtpCmd(FtpCmd.TYPE, "A", FtpFunct.ShowDir);

            // Process reply
            ProcessFtpRply(CmdCtrlRecvCmd());

            // dirListing is replaced even for an empty listing, so FileExists only ever sees this
            // call's entries.
            dirListing = new ArrayList();
            // If the listing failed, rDir is left empty, so no entry is parsed.
            StringReader reader = new StringReader(rDir.ToString());
            while (reader.Peek() != -1)
            {
                FileInfoNode nfo = new FileInfoNode(reader.ReadLine());
                // Lines for which Parse returns false are left out of dirListing.
                if (nfo.Parse())
                    dirListing.Add(nfo);
            }
        }

        /// <summary>
        /// MKD is sent with its own function; its 257 reply is accepted without a further command.
        /// </summary>
        void CreateDir(string dirName)
        {
            SendFtpCmd(FtpCmd.MKD, dirName, FtpFunct.CreateDir);

            // Process created dir reply
            ProcessFtpRply(CmdCtrlRecvCmd());
        }
        /// <summary>
        /// Rename takes two commands: RNFR is sent here, and its 350 reply makes the dispatcher
        /// send RNTO with renTo, which is why the new name is kept in a field. An empty old or new
        /// name returns without sending anything.
        /// </summary>
        void RenameFile(string from, string to)
        {
            if (from.Length == 0 || to.Length == 0)
                return;
            renTo = to;
            renFrom = from;

            SendFtpCmd(FtpCmd.RNFR, renFrom, FtpFunct.CreateDir);

            ProcessFtpRply(CmdCtrlRecvCmd());
        }

        void DeleteDir(string dirName)
        {

            // The reply to RMD is handled only by the generic code branches, as no branch checks
            // the DeleteDir function.
            SendFtpCmd(FtpCmd.RMD, dirName, FtpFunct.DeleteDir);

            // Process removed  dir reply
            ProcessFtpRply(CmdCtrlRecvCmd());
        }

        void DeleteFile(string fileName)
        {
            // Shares the DeleteDir function with RMD; the DELE reply is handled only by the
            // generic code branches.
            SendFtpCmd(FtpCmd.DELE, fileName, FtpFunct.DeleteDir);

            // Process deleted file reply
            ProcessFtpRply(CmdCtrlRecvCmd());
        }


        void GetFile(string file, string SaveToFolder)
        {

            // preprocess the parameter string
            filename = file;
            // filename keeps the untrimmed path for the listing, while the local name is the
            // trimmed last segment: "pub/a.txt " becomes "a.txt".
            while (file.EndsWith("/") == true)
                file = file.Remove(file.Length - 1, 1);
            while (file.EndsWith(" ") == true)
                file = file.Remove(file.Length - 1, 1);
            while (file.StartsWith(" ") == true)
                file = file.Remove(0, 1);
            file = file.Substring(file.LastIndexOf('/') + 1);

            // check to see if the file exists on the server
            bool exists = false;
            FileInfoNode nfo = null;
            // ShowDir, reached through FileExists, overwrites filename with the trimmed path, and
            // that is what RETR later sends.
            exists = FileExists(filename, out nfo);
            if (exists == false)
                return;
            // do not retrieve directories ... yet
            if (nfo.IsDirectory == true)
                return;

            // SaveToFolder is joined without a separator, so it must end in one: "C:\dl\" with
            // "a.txt" gives "C:\dl\a.txt".
            if (SaveToFolder.Length == 0)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.FileName = file;
                dlg.Filter = "All files (*.*)|*.*";
                dlg.DefaultExt = "*";
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                file = dlg.FileName;
            }
            else
            {
                file = SaveToFolder + file;
            }
            FileInfo local = new FileInfo(file);
            // see if the file exists locally
            if (local.Exists)
            {
                // inital handling for existing local file
                char localAction = 'o'; // initial value = always overwrite

                // localAction is fixed to 'o': FileMode.Truncate empties the existing local file,
                // and the download then writes it from the start.
                switch (localAction)
                {
                    // overwrite file
                    case 'o':
                        // configure the FileStream
                        ioStream = new FileStream(file, FileMode.Truncate);
                        // send data type command - binary for regular files
                        SendFtpCmd(FtpCmd.TYPE, "I", FtpFunct.GetFile);
                        // Process reply
                        ProcessFtpRply(CmdCtrlRecvCmd());
                        // DataCtrlRecvBin has already closed the stream during the chain; this
                        // Close covers a chain that stopped before data was received.
                        ioStream.Close();
                        return;

                    // resume the transfer
                    case 'r':
                        if (canResume == false)
                            break;

                        // configure the FileStream
                        ioStream = new FileStream(file, FileMode.Append);
                        resumeFile = true;

                        // send data type command - binary for regular files
                        SendFtpCmd(FtpCmd.TYPE, "I", FtpFunct.GetFile);
                        // Process reply
                        ProcessFtpRply(CmdCtrlRecvCmd());
                        ioStream.Close();
                        resumeFile = false;
                        return;

                    // abort file
                    case 'a':
                        return;
                }
            }

            // configure the FileStream
            ioStream = new FileStream(file, FileMode.Create);


            // send data type command - binary for regular files
            SendFtpCmd(FtpCmd.TYPE, "I", FtpFunct.GetFile);
            // Process reply
            ProcessFtpRply(CmdCtrlRecvCmd());
            // The stream is closed here too in case no data connection ever reached
            // DataCtrlRecvBin.
            ioStream.Close();

        }

        /// <summary>
        /// A directory not starting with "/" is taken relative to cwd, and CWD plus PWD run before the download
        /// so that the listing in GetFile looks in the new directory.
        /// </summary>
        public void GetFileFromServer(string directory, string filename, string SaveToFolder)
        {
            // Send CWD cmd, filename; an absolute directory is sent as it is
            if (directory.StartsWith("/") == false)
            {
                // A relative directory is joined to cwd with one separator: cwd "/pub" and "docs"
                // give "/pub/docs", and cwd "/" gives "/docs".
                if (cwd.EndsWith("/"))
                    directory = cwd + directory;
                else
                    directory = cwd + "/" + directory;
            }

            ChangeDir(directory);
            CurrentDir();
            GetFile(filename, SaveToFolder);

        }



        // Don't get intimidated by this!
        // The inner workings are pretty complicated - all this function does is
        // check to see if a file exists in a given directory on the server by parsing the directory listing

        bool FileExists(string theFile, out FileInfoNode nfo)
        {

            // FileExists lists theFile through ShowDir, which also trims it and stores it in
            // filename.
            hidden = true;
            ShowDir(theFile);
            hidden = false;
            // nfo starts as a blank node, so callers can read its members even when false is
            // returned.
            nfo = new FileInfoNode("");

            foreach (FileInfoNode node in dirListing)
            {
                // Each entry's Filename is compared with the trimmed path ShowDir saved; the first
                // match is returned.
                if (node.Filename == filename)
                {
                    nfo = node;
                    return true;
                }
            }
            return false;

        }

        // Transfers a file to the destination specified in the ftpCmd parameter
        // With error handling for existing destination files

        void SendFile()
        {
            // present the file open an dialog
            OpenFileDialog dlg = new OpenFileDialog();
            // Uploads one local file, picked with a dialog, under its own name in the current
            // remote directory.
            dlg.Filter = "All files (*.*)|*.*";
            dlg.DefaultExt = "*";
            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            // A path from the dialog that no longer exists ends the upload before any server
            // traffic.
            FileInfo local = new FileInfo(dlg.FileName);
            if (local.Exists == false)
                return;

            // check to see if the file exists remotely
            // save results in our dirListing
            bool exists = false;
            FileInfoNode nfo = null;
            // The local file's name is listed on the server, which also sets filename to the name
            // that STOR will send.
            exists = FileExists(local.Name, out nfo);

            // The upload stops if the matched entry is a directory or if the listing returned more
            // than one entry.
            if (nfo.IsDirectory == true || dirListing.Count > 1)
                return;

            if (exists)
            {
                // handle existing file
                char localAction = 'o';
                // localAction is fixed to 'o', so an existing remote file is overwritten with STOR
                // from position 0.
                switch (localAction)
                {
                    // overwrite file
                    case 'o':
                        // configure the FileStream
                        ioStream = new FileStream(local.FullName, FileMode.Open);
                        // send data type command - binary for regular files
                        SendFtpCmd(FtpCmd.TYPE, "I", FtpFunct.SendFile);
                        // Process confirmation
                        ProcessFtpRply(CmdCtrlRecvCmd());
                        // The chain has completed the STOR by now, and DataCtrlSendBin has closed
                        // the stream if it ran.
                        ioStream.Close();
                        return;

                    // resume the transfer
                    case 'r':
                        // configure the FileStream
                        ioStream = new FileStream(local.FullName, FileMode.Open);
                        // Set pointer to end of local file
                        ioStream.Position = nfo.Size;
                        // send data type command - binary for regular files
                        SendFtpCmd(FtpCmd.TYPE, "I", FtpFunct.AppendSendFile);
                        // Process confirmation
                        ProcessFtpRply(CmdCtrlRecvCmd());
                        ioStream.Close();
                        if (canAppend == false)
                            break;
                        else
                            return;

                    // abort file
                    case 'a':
                        return;
                }
            }

            // configure the FileStream
            ioStream = new FileStream(local.FullName, FileMode.Open);
            // send data type command - binary for regular files
            SendFtpCmd(FtpCmd.TYPE, "I", FtpFunct.SendFile);
            // Process confirmation
            ProcessFtpRply(CmdCtrlRecvCmd());
            // Same flow as the overwrite case: TYPE I, data connection, STOR filename and the
            // whole local file.
            ioStream.Close();
            return;
        }

        /// <summary>
        /// CWD is sent with the ChangeDir function; its 250 reply starts no further command, so
        /// callers send PWD themselves to refresh cwd.
        /// </summary>
        void ChangeDir(string dir)
        {
            SendFtpCmd(FtpCmd.CWD, dir, FtpFunct.ChangeDir);
            ProcessFtpRply(CmdCtrlRecvCmd());
        }


        // Gets the welcome message header at connect
        // Displays it
        // Also checks to see if theres anything to get

        bool GetWelcomeMsg()
        {
            // Reads the server greeting and absorbs any continuation lines, so the next read
            // starts at a fresh reply; the result is true only for a reply starting with 220.
            string rply = CmdCtrlRecvCmd();
            rply = RemoveMultiLine(rply);

            string code = GetReplyCode(rply);
            if (code.StartsWith("220") == false || rply.Length == 0)
                return false;

            return true;
        }

        #region Helper Command Server Command Funcitons

        // Removes the '-' following the reply code, grabs all multiple
        // line reply commands
        // Displays the text in the multi-line reply response sent by some servers

        string RemoveMultiLine(string msg)
        {

            // Handles a multi-line reply such as "220-Welcome" ... "220 Ready": when the fourth
            // character is '-', lines are read until one starts with the same code and a space,
            // and that last line is returned. A single-line reply is returned as it is.
            string code = GetReplyCode(msg);
            // msg must hold at least four characters, as GetReplyCode and this index both assume.
            if (msg[3] == '-')
            {
                code = code.Substring(0, 3) + " ";
                while (true)
                {
                    // Each line of the reply, the first included, is passed to DisplayReply before
                    // the next line is read.
                    DisplayReply(msg);
                    msg = CmdCtrlRecvCmd();
                    // Only a line starting with "220 " (code plus space) and ending in CRLF ends
                    // the reply; lines starting with "220-" or other text keep the loop going.
                    if (msg.StartsWith(code) && msg.EndsWith("\r\n"))
                    {
                        return msg;
                    }
                }
            }
            else
            {
                DisplayReply(msg);
                return msg;
            }
        }



        // check connection state
        bool CmdCtrlConnect()
        {
            // Reports the control socket's state into appState and returns whether it is
            // connected; Socket.Connected reflects the last I/O operation, so a peer that closed
            // quietly may still read as connected.
            if (ctrlConn.Connected == false)
            {
                // ctrlConn was disconnected
                appState = AppState.NotConnected;
                return false;
            }

            // everything fine: ctrlConn is in the CtrlConnected state and ready for use
            appState = AppState.CtrlConnected;
            return true;
        }

        // Displays & formats a server reply
        // & nothing else

        void DisplayReply(string text)
        {
        }

        // Returns the 3 digit response code followed by its separator character

        string GetReplyCode(string message)
        {
            // Returns the code plus the character after it: "227 Entering..." gives "227 " and
            // "220-Welcome" gives "220-". A message shorter than four characters throws
            // ArgumentOutOfRangeException.
            return message.Substring(0, 4);
        }
        // Receives a command from the server and stores in member var

        string CmdCtrlRecvCmd()
        {
            // Returns one reply line including its CRLF. If replyCmd already holds a whole line,
            // nothing is received; otherwise chunks are received and appended until a CRLF
            // appears.
            string reply = "";

            //if we haven't see a "\r\n" in our reply command
            if (replyCmd.ToString().IndexOf("\r\n") < 0)
            {
                byte[] recvBuffer = null;
                int n = 0;
                while (replyCmd.ToString().IndexOf("\r\n") < 0)
                {
                    // A new buffer is used for every receive, and only the n bytes received are
                    // decoded as ASCII.
                    recvBuffer = new byte[recvBufferSize];
                    // Receive returns 0 when the peer closes, and then no CRLF can arrive.
                    n = ctrlConn.Receive(recvBuffer, 0, recvBufferSize, SocketFlags.None);
                    if (n == 0)
                        throw new SocketException((int)SocketError.ConnectionReset);
                    reply = Encoding.ASCII.GetString(recvBuffer, 0, n);
                    replyCmd.Append(reply);
                }
            }

            // With replyCmd holding "226 Done\r\n257 \"/\"\r\n", the call returns "226 Done\r\n"
            // and leaves the 257 line for the next call.
            int pos = replyCmd.ToString().IndexOf("\r\n");
            reply = replyCmd.ToString().Substring(0, pos + 2);

            replyCmd.Remove(0, pos + 2);
            return reply;
        }


        // Receives a transmitted DIRECTORY via the TCP data connection
        // Returns the directory listing as a string

        string DataCtrlRecvList()
        {

            // Collects the listing sent on txConn until the server closes the data connection and
            // returns it as ASCII text.
            StringBuilder sbuf = new StringBuilder();
            float bytes = 0;

            byte[] recv = new byte[recvBufferSize];


            // save local time for transfer performance
            DateTime dt1 = System.DateTime.Now;
            // Receive returns 0 once the server has closed its side, which marks the end of the
            // listing.
            int i = txConn.Receive(recv, 0, recvBufferSize, SocketFlags.None);
            while (i > 0)
            {
                bytes += i;
                sbuf.Append(Encoding.ASCII.GetString(recv, 0, i));
                recv = new byte[recvBufferSize];
                i = txConn.Receive(recv, 0, recvBufferSize, SocketFlags.None);
            }

            string dir;	// directory string

            dir = sbuf.ToString();

            // save ending time
            DateTime dt2 = System.DateTime.Now;
            TimeSpan ts = dt2.Subtract(dt1);

            bytes = bytes / 1000;
            float time = (ts.Milliseconds) / 1000f;
            time += 0.01f;
            return dir;
        }

        // Receives a transmitted FILE via the TCP data connection
        // Writes it as text to ioStream
        void DataCtrlRecvAscii()
        {

            // Receives on txConn until it returns 0 and writes the data as ASCII text to ioStream
            // through a StreamWriter.
            StringBuilder sbuf = new StringBuilder();
            float bytes = 0;


            StreamWriter writer = new StreamWriter(ioStream);



            byte[] recv = new byte[recvBufferSize];

            // save local time for transfer performance
            DateTime dt1 = System.DateTime.Now;

            int i = 1;
            while (i > 0)
            {
                i = txConn.Receive(recv, 0, recvBufferSize, SocketFlags.None);
                bytes += i;
                sbuf.Append(Encoding.ASCII.GetString(recv, 0, i));
                // Text is written out whenever at least ioBufferSize characters have built up, so
                // memory stays around one buffer, and the remainder is written after the loop.
                if (sbuf.Length >= ioBufferSize)
                {
                    writer.Write(sbuf.ToString());
                    sbuf.Remove(0, sbuf.Length);
                }
                recv = new byte[recvBufferSize];
            }
            writer.Write(sbuf.ToString());
            // save ending time
            DateTime dt2 = System.DateTime.Now;
            TimeSpan ts = dt2.Subtract(dt1);

            bytes = bytes / 1000;
            float time = (ts.Milliseconds) / 1000f;
            time += 0.01f;

        }

        // trim an array using a given length and returns the resultant array
        internal static byte[] TrimByteArray(byte[] array, int newLength)
        {

            // Copies the first newLength bytes into a new array; newLength must not exceed
            // array.Length. A 4096-byte buffer holding 1500 received bytes becomes a 1500-byte
            // array.
            byte[] newArray = new byte[newLength];
            for (int i = 0; i < newLength; i++)
                newArray[i] = array[i];

            return newArray;
        }

        // TrinFrontByteArray, trim a given length of data off the front of a byte[]
        internal static byte[] TrimFrontByteArray(byte[] array, int amt)
        {
            // Returns the bytes from index amt to the end; amt must be between 0 and array.Length.
            // For a 4096-byte array and amt 1000, the result holds 3096 bytes.
            byte[] temp = new byte[array.Length - amt];
            int j = 0;
            for (int i = amt; i < array.Length; i++)
            {
                temp[j] = array[i];
                j++;
            }
            return temp;
        }

        // concatenates two given arrays - sloooow, lots of looping
        internal static byte[] ConcatByteArray(byte[] array1, byte[] array2)
        {
            // Returns a new array holding array1's bytes followed by array2's; neither input is
            // changed.
            byte[] temp = new byte[array1.Length + array2.Length];

            // copy elements from array 1
            for (int i = 0; i < array1.Length; i++)
                temp[i] = array1[i];

            // copy elements from array 2
            for (int i = array1.Length, j = 0; j < array2.Length; i++, j++)
                temp[i] = array2[j];

            return temp;
        }

        // Receives a transmitted FILE via the TCP data connection
        // Writes it to ioStream
        void DataCtrlRecvBin()
        {

            // Receives a download on txConn into ioStream, then closes both; the whole file is
            // taken from the connection until the server closes it.
            float bytes = 0;
            byte[] org = new byte[0];
            byte[] recv = new byte[recvBufferSize];

            // save local time for transfer performance
            DateTime dt1 = System.DateTime.Now;



            // rx starts at 1 only so the loop runs once; it stops after the Receive that returns
            // 0.
            int rx = 1;
            while (rx > 0)
            {
                rx = txConn.Receive(recv, 0, recv.Length, SocketFlags.None);
                bytes += rx;
                // The buffer is trimmed to the bytes actually received before it is appended, so
                // unfilled buffer bytes are never written; on the final 0-byte receive this adds
                // nothing.
                recv = TrimByteArray(recv, rx);
                org = ConcatByteArray(org, recv);

                // Received data is written in blocks of at least ioBufferSize bytes: with
                // ioBufferSize 8192 and 4096-byte receives, every second receive writes 8192
                // bytes.
                if (org.Length >= ioBufferSize)
                {
                    ioStream.Write(org, 0, org.Length);
                    org = new byte[0];
                }
                recv = new byte[recvBufferSize];
            }


            // save ending time
            DateTime dt2 = System.DateTime.Now;
            TimeSpan ts = dt2.Subtract(dt1);

            // The last block, smaller than ioBufferSize, is written here before flushing and
            // closing.
            ioStream.Write(org, 0, org.Length);
            ioStream.Flush();
            ioStream.Close();

            // The data sockets are shut down here, so a later CloseDataConn only closes what is
            // already closed.
            txConn.Shutdown(SocketShutdown.Both);
            txConn.Close();

            bytes = bytes / 1000;
            float time = (ts.Milliseconds / 1000);
            time += 0.01f;
        }


        // Sends the contents of ioStream to the remote host via txConn
        // ioStream was opened before this call
        void DataCtrlSendBin()
        {
            // Sends ioStream from its current Position to its end over txConn, then shuts down the
            // send side and closes the socket and the file.
            float bytes = 0; // hold read bytes

            int tx = 0; // holds packetsize sent to each send()
            int rd = 0; // buffer size read from file

            byte[] sendBuffer = new byte[ioBufferSize];

            // save local time for transfer performance
            DateTime dt1 = System.DateTime.Now;

            // read file from FileStream (fs) then send it to the client

            // while were not at eof
            while (ioStream.Position < ioStream.Length)
            {
                // read <= ioBufferSize bytes
                sendBuffer = new byte[ioBufferSize];
                // The file is read in blocks of ioBufferSize and each block is sent in pieces of
                // at most sendBufferSize. With 8192 and 4096, a 10,000-byte file is read as 8192
                // then 1808 bytes, and the first block goes out in two sends if each send takes
                // all 4096 bytes.
                rd = ioStream.Read(sendBuffer, 0, ioBufferSize);

                // trim the buffer to the read buffer size
                if (rd != ioBufferSize)
                    sendBuffer = TrimByteArray(sendBuffer, rd);

                // loop to process sends of < sendBufferSize
                while (sendBuffer.Length > 0)
                {
                    // clean the buffer for sending
                    // calculate the number of bytes we activaly send
                    if (sendBuffer.Length > sendBufferSize)
                        tx = txConn.Send(sendBuffer, 0, sendBufferSize, SocketFlags.None);
                    else
                        tx = txConn.Send(sendBuffer, 0, sendBuffer.Length, SocketFlags.None);

                    // trim the bytes we already sent from the front of the read buffer
                    sendBuffer = TrimFrontByteArray(sendBuffer, tx);

                    // increment our bytes tally
                    bytes += tx;
                }
            }

            // save ending time
            DateTime dt2 = System.DateTime.Now;

            // shutdown the data connection
            txConn.Shutdown(SocketShutdown.Send);
            // Shutting down the send side tells the server the file is complete, which ends the
            // STOR or APPE and prompts its closing reply on the control connection.
            txConn.Close();

            // close the local filestream
            ioStream.Close();

            // grab timespan
            TimeSpan ts = dt2.Subtract(dt1);

            bytes = bytes / 1000;
            float time = (ts.Milliseconds) / 1000L;
            time += 0.01f;
        }

        // Sys reply from the fTP server
        // Command was stored in the member param: CmdBuffer
        // Deciphers required response and funcion to perform
        // Performs the required actions by sending new commands and funcitons to server

        void ProcessFtpRply(string reply)
        {
            // RemoveMultiLine reads off any continuation lines so they are not taken as the next
            // reply; the dispatch below still uses the first line that was passed in.
            RemoveMultiLine(reply);

            string code;
            lastCmdRecv = reply;
            // The code is the text before the first space: "227 Entering..." gives "227". A reply
            // with no space makes IndexOf return -1, and Substring(0, -1) throws.
            code = reply.Substring(0, reply.IndexOf(" "));
            string args = GetReplyCode(reply);
            // frontcode is the text after the first space with its CRLF: for a PASV reply,
            // "Entering Passive Mode (h1,h2,h3,h4,p1,p2)\r\n".
            string frontcode = reply.Substring(reply.IndexOf(" ") + 1);
            // The reply is dispatched on its first, second and third digits in turn, each as a
            // one-character string, and within a code on lastCmdSent's command and function.
            switch (code[0].ToString())
            {
                //Positive Preliminary Reply
                case "1":
                    switch (code[1].ToString())
                    {
                        // Information
                        case "1":
                            switch (code[2].ToString())
                            {
                                case "0":
                                    break;
                                default:
                                    break;
                            }



                            break;

                        // Connections
                        case "2":
                            switch (code[2].ToString())
                            {
                                case "0":
                                    break;
                                case "5":
                                    // A 125 reply means the data connection is already open,
                                    // so in active mode it is accepted at once, the data is
                                    // moved and the closing transfer reply is then read from
                                    // the control connection.
                                    if (pasvMode == false)
                                        AcceptDataConn();
                                    // After the data is moved, the following reply on the control
                                    // connection, normally 226, is processed here too, so the
                                    // transfer completes inside this call.
                                    switch (lastCmdSent.cmd)
                                    {
                                        case FtpCmd.LIST:
                                            rDir = new StringBuilder(DataCtrlRecvList());
                                            ProcessFtpRply(CmdCtrlRecvCmd());
                                            break;

                                        case FtpCmd.STOR:
                                        case FtpCmd.APPE:
                                            DataCtrlSendBin();
                                            ProcessFtpRply(CmdCtrlRecvCmd());
                                            break;

                                        case FtpCmd.RETR:
                                            DataCtrlRecvBin();
                                            ProcessFtpRply(CmdCtrlRecvCmd());
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;

                        // File system
                        case "5":

                            switch (code[2].ToString())
                            {
                                // 150: the data connection is about to open. For each transfer the
                                // active-mode connection is accepted, the data is moved, the
                                // closing reply is handled, and both data sockets are then closed.
                                case "0":
                                    switch (lastCmdSent.cmd)
                                    {
                                        case FtpCmd.LIST:
                                            if (pasvMode == false)
                                                AcceptDataConn();

                                            rDir = new StringBuilder(DataCtrlRecvList());
                                            ProcessFtpRply(CmdCtrlRecvCmd());
                                            CloseDataConn();
                                            break;

                                        case FtpCmd.RETR:
                                            if (pasvMode == false)
                                                AcceptDataConn();
                                            DataCtrlRecvBin();
                                            ProcessFtpRply(CmdCtrlRecvCmd());
                                            CloseDataConn();
                                            break;

                                        case FtpCmd.STOR:
                                            if (pasvMode == false)
                                                AcceptDataConn();
                                            DataCtrlSendBin();
                                            ProcessFtpRply(CmdCtrlRecvCmd());
                                            CloseDataConn();
                                            break;

                                        case FtpCmd.APPE:
                                            if (pasvMode == false)
                                                AcceptDataConn();
                                            DataCtrlSendBin();
                                            ProcessFtpRply(CmdCtrlRecvCmd());
                                            CloseDataConn();
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                            }
                            break;

                        default:
                            break;

                    }
                    break;

                case "2":
                    switch (code[1].ToString())
                    {

                        case "0":
                            switch (code[2].ToString())
                            {
                                // 200 after TYPE means a data connection is needed next; 200 after
                                // PORT means the server knows the listening port and the listing
                                // or transfer command can be sent.
                                case "0":
                                    switch (lastCmdSent.cmd)
                                    {
                                        case FtpCmd.TYPE:
                                            switch (lastCmdSent.function)
                                            {
                                                case FtpFunct.ShowDir:
                                                    // In active mode the listener is created before
                                                    // PORT, because CreatePortParam reads the port from
                                                    // dataConn's local endpoint.
                                                    if (pasvMode == false)
                                                    {
                                                        SpawnDataConn();
                                                        SendFtpCmd(FtpCmd.PORT, CreatePortParam(), lastCmdSent.function);
                                                    }
                                                    else
                                                        SendFtpCmd(FtpCmd.PASV, "", lastCmdSent.function);

                                                    ProcessFtpRply(CmdCtrlRecvCmd());
                                                    break;

                                                case FtpFunct.GetFile:
                                                    if (pasvMode == false)
                                                    {
                                                        SpawnDataConn();
                                                        SendFtpCmd(FtpCmd.PORT, CreatePortParam(), lastCmdSent.function);
                                                    }
                                                    else
                                                        SendFtpCmd(FtpCmd.PASV, "", lastCmdSent.function);

                                                    ProcessFtpRply(CmdCtrlRecvCmd());
                                                    break;

                                                case FtpFunct.SendFile:
                                                    //PASV
                                                    if (pasvMode == false)
                                                    {
                                                        SpawnDataConn();
                                                        SendFtpCmd(FtpCmd.PORT, CreatePortParam(), lastCmdSent.function);
                                                    }
                                                    else
                                                        SendFtpCmd(FtpCmd.PASV, "", lastCmdSent.function);

                                                    ProcessFtpRply(CmdCtrlRecvCmd());
                                                    break;
                                                case FtpFunct.AppendSendFile:
                                                    //PASV
                                                    if (pasvMode == false)
                                                    {
                                                        SpawnDataConn();
                                                        SendFtpCmd(FtpCmd.PORT, CreatePortParam(), lastCmdSent.function);
                                                    }
                                                    else
                                                        SendFtpCmd(FtpCmd.PASV, "", lastCmdSent.function);

                                                    ProcessFtpRply(CmdCtrlRecvCmd());
                                                    break;
                                                // Queued items reach this branch after CWD and TYPE;
                                                // the data connection is opened the same way as for
                                                // a direct transfer.
                                                case FtpFunct.CommandQueue:
                                                    //PASV
                                                    if (pasvMode == false)
                                                    {
                                                        SpawnDataConn();
                                                        SendFtpCmd(FtpCmd.PORT, CreatePortParam(), lastCmdSent.function);
                                                    }
                                                    else
                                                        SendFtpCmd(FtpCmd.PASV, "", lastCmdSent.function);

                                                    ProcessFtpRply(CmdCtrlRecvCmd());
                                                    break;

                                                default:
                                                    break;

                                            }
                                            break;

                                        // The server accepted the PORT address, so the command
                                        // that uses the data connection is sent.
                                        case FtpCmd.PORT:
                                            switch (lastCmdSent.function)
                                            {
                                                case FtpFunct.ShowDir:
                                                    SendFtpCmd(FtpCmd.LIST, filename, lastCmdSent.function);

                                                    // Process Data Connection Pass
                                                    ProcessFtpRply(CmdCtrlRecvCmd());
                                                    break;

                                                case FtpFunct.GetFile:
                                                    // Request Retrieval
                                                    if (resumeFile == true && canResume == true)
                                                        SendFtpCmd(FtpCmd.REST, ioStream.Length.ToString(), lastCmdSent.function);
                                                    else
                                                        SendFtpCmd(FtpCmd.RETR, filename, lastCmdSent.function);

                                                    ProcessFtpRply(CmdCtrlRecvCmd());
                                                    break;

                                                case FtpFunct.SendFile:
                                                    SendFtpCmd(FtpCmd.STOR, filename, lastCmdSent.function);
                                                    ProcessFtpRply(CmdCtrlRecvCmd());
                                                    break;
                                                case FtpFunct.AppendSendFile:
                                                    SendFtpCmd(FtpCmd.APPE, filename, lastCmdSent.function);
                                                    ProcessFtpRply(CmdCtrlRecvCmd());
                                                    break;
                                                case FtpFunct.CommandQueue:
                                                    // The transfer command comes from the queued node;
                                                    // REST uses ioStream.Position, which equals the
                                                    // local length because the file was opened in Append
                                                    // mode.
                                                    switch (currentQueueNode.Command)
                                                    {
                                                        case FtpCmd.APPE:
                                                            SendFtpCmd(FtpCmd.APPE, currentQueueNode.Parameter, lastCmdSent.function);
                                                            ProcessFtpRply(CmdCtrlRecvCmd());
                                                            break;

                                                        case FtpCmd.STOR:
                                                            SendFtpCmd(FtpCmd.STOR, currentQueueNode.Parameter, lastCmdSent.function);
                                                            ProcessFtpRply(CmdCtrlRecvCmd());
                                                            break;

                                                        case FtpCmd.REST:
                                                            SendFtpCmd(FtpCmd.REST, ioStream.Position.ToString(), lastCmdSent.function);
                                                            ProcessFtpRply(CmdCtrlRecvCmd());
                                                            break;

                                                        case FtpCmd.RETR:
                                                            SendFtpCmd(FtpCmd.RETR, currentQueueNode.Parameter, lastCmdSent.function);
                                                            ProcessFtpRply(CmdCtrlRecvCmd());
                                                            break;
                                                        default:
                                                            break;
                                                    }
                                                    break;

                                                default:
                                                    break;
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                // 202 is accepted with no further command.
                                case "2":
                                    switch (lastCmdSent.cmd)
                                    {
                                        case FtpCmd.PASS:

                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;

                        case "1":
                            switch (code[2].ToString())
                            {
                                case "1":
                                    break;
                                case "2":
                                    break;
                                case "3":
                                    break;
                                case "4":
                                    break;
                                case "5":
                                    break;
                                default:
                                    break;
                            }
                            break;


                        case "2":
                            switch (code[2].ToString())
                            {
                                case "0":
                                    //break, need retry code
                                    break;

                                // 221 after QUIT closes the control socket.
                                case "1":
                                    //close conn
                                    switch (lastCmdSent.cmd)
                                    {
                                        case FtpCmd.QUIT:
                                            CloseFTPConnection();
                                            break;
                                        default:
                                            break;
                                    }
                                    break;

                                case "5":
                                    //break, need return code
                                    break;


                                // 226: the transfer is complete and the data sockets are closed
                                // for LIST, STOR and APPE; RETR closes them in its 150 branch.
                                case "6":
                                    switch (lastCmdSent.cmd)
                                    {
                                        case FtpCmd.LIST:
                                            CloseDataConn();
                                            break;
                                        case FtpCmd.STOR:
                                            CloseDataConn();
                                            break;
                                        case FtpCmd.APPE:
                                            CloseDataConn();
                                            break;
                                        default:
                                            break;
                                    }
                                    break;


                                // 227: the address in frontcode is parsed and txConn connects to
                                // it before the listing or transfer command is sent, so the data
                                // connection is already open when the server starts.
                                case "7":
                                    switch (lastCmdSent.function)
                                    {
                                        case FtpFunct.ShowDir:
                                            CreatePasvConn(CreatePasvParam(frontcode));
                                            SendFtpCmd(FtpCmd.LIST, filename, lastCmdSent.function);
                                            ProcessFtpRply(CmdCtrlRecvCmd());
                                            break;

                                        case FtpFunct.GetFile:
                                            CreatePasvConn(CreatePasvParam(frontcode));
                                            //Request Retrieval
                                            if (resumeFile == true && canResume == true)
                                                SendFtpCmd(FtpCmd.REST, ioStream.Length.ToString(), lastCmdSent.function);
                                            else
                                                SendFtpCmd(FtpCmd.RETR, filename, lastCmdSent.function);
                                            ProcessFtpRply(CmdCtrlRecvCmd());
                                            break;

                                        case FtpFunct.SendFile:
                                            CreatePasvConn(CreatePasvParam(frontcode));
                                            SendFtpCmd(FtpCmd.STOR, filename, lastCmdSent.function);
                                            ProcessFtpRply(CmdCtrlRecvCmd());
                                            break;
                                        case FtpFunct.AppendSendFile:
                                            CreatePasvConn(CreatePasvParam(frontcode));
                                            SendFtpCmd(FtpCmd.APPE, filename, lastCmdSent.function);
                                            ProcessFtpRply(CmdCtrlRecvCmd());
                                            break;
                                        case FtpFunct.CommandQueue:
                                            switch (currentQueueNode.Command)
                                            {
                                                case FtpCmd.APPE:
                                                    CreatePasvConn(CreatePasvParam(frontcode));
                                                    SendFtpCmd(FtpCmd.APPE, currentQueueNode.Parameter, lastCmdSent.function);
                                                    ProcessFtpRply(CmdCtrlRecvCmd());
                                                    break;

                                                case FtpCmd.STOR:
                                                    CreatePasvConn(CreatePasvParam(frontcode));
                                                    SendFtpCmd(FtpCmd.STOR, currentQueueNode.Parameter, lastCmdSent.function);
                                                    ProcessFtpRply(CmdCtrlRecvCmd());
                                                    break;

                                                case FtpCmd.REST:
                                                    CreatePasvConn(CreatePasvParam(frontcode));
                                                    SendFtpCmd(FtpCmd.REST, ioStream.Position.ToString(), lastCmdSent.function);
                                                    ProcessFtpRply(CmdCtrlRecvCmd());
                                                    break;

                                                case FtpCmd.RETR:
                                                    CreatePasvConn(CreatePasvParam(frontcode));
                                                    SendFtpCmd(FtpCmd.RETR, currentQueueNode.Parameter, lastCmdSent.function);
                                                    ProcessFtpRply(CmdCtrlRecvCmd());
                                                    break;
                                                default:
                                                    break;
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                    break;



                                default:
                                    break;
                            }
                            break;

                        case "3":
                            switch (code[2].ToString())
                            {
                                // 230: the login is complete, and PWD is sent so that cwd is set.
                                case "0":
                                    switch (lastCmdSent.cmd)
                                    {
                                        // logged in: ask for the working directory
                                        case FtpCmd.USER:
                                            switch (lastCmdSent.function)
                                            {
                                                case FtpFunct.Login:
                                                    SendFtpCmd(FtpCmd.PWD, "", lastCmdSent.function);
                                                    ProcessFtpRply(CmdCtrlRecvCmd());
                                                    break;
                                                default:
                                                    break;
                                            }
                                            break;

                                        case FtpCmd.PASS:
                                            switch (lastCmdSent.function)
                                            {
                                                case FtpFunct.Login:
                                                    SendFtpCmd(FtpCmd.PWD, "", lastCmdSent.function);
                                                    ProcessFtpRply(CmdCtrlRecvCmd());
                                                    break;
                                                default:
                                                    break;
                                            }
                                            break;

                                        default:
                                            break;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;

                        case "5":
                            switch (code[2].ToString())
                            {
                                // 250 after CWD continues a listing with TYPE A, or a queued item
                                // with the node's Type, which EnqueueTxCommand sets to "I"; CWD
                                // with any other function stops here.
                                case "0":
                                    switch (lastCmdSent.cmd)
                                    {
                                        case FtpCmd.CWD:
                                            switch (lastCmdSent.function)
                                            {
                                                case FtpFunct.ShowDir:
                                                    SendFtpCmd(FtpCmd.TYPE, "A", lastCmdSent.function);
                                                    ProcessFtpRply(CmdCtrlRecvCmd());
                                                    break;
                                                case FtpFunct.CommandQueue:
                                                    SendFtpCmd(FtpCmd.TYPE, currentQueueNode.Type, lastCmdSent.function);
                                                    ProcessFtpRply(CmdCtrlRecvCmd());
                                                    break;
                                                default:
                                                    break;
                                            }
                                            break;
                                        case FtpCmd.LIST:
                                            CloseDataConn();
                                            break;
                                        default:
                                            break;
                                    }
                                    break;

                                // 257 after PWD stores the directory; 257 after MKD starts no
                                // further command.
                                case "7":
                                    switch (lastCmdSent.cmd)
                                    {
                                        // store the quoted working directory
                                        case FtpCmd.PWD:
                                            // The path is the text between the first two quotes:
                                            // from "\"/home/user\" is current directory" it takes
                                            // 10 characters from index 1, giving "/home/user".
                                            cwd = frontcode.Substring(1, frontcode.IndexOf("\"", 1) - 1);
                                            break;
                                        case FtpCmd.MKD:
                                            break;
                                        default:
                                            break;
                                    }
                                    break;

                                default:
                                    break;
                            }
                            break;


                        default:
                            break;
                    }
                    break;

                case "3":
                    switch (code[1].ToString())
                    {


                        case "3":
                            switch (code[2].ToString())
                            {

                                // 331: the user name was accepted and the password is wanted, so
                                // PASS is sent with passWord.
                                case "1":
                                    switch (lastCmdSent.cmd)
                                    {
                                        //process "ok" on user & ask for password
                                        case FtpCmd.USER:
                                            switch (lastCmdSent.function)
                                            {
                                                case FtpFunct.Login:
                                                    SendFtpCmd(FtpCmd.PASS, passWord, lastCmdSent.function);
                                                    ProcessFtpRply(CmdCtrlRecvCmd());
                                                    break;
                                            }

                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                // 332 is accepted with no further command.
                                case "2":
                                    switch (lastCmdSent.cmd)
                                    {
                                        case FtpCmd.USER:
                                            switch (lastCmdSent.function)
                                            {
                                                case FtpFunct.Login:
                                                    break;
                                                default:
                                                    break;
                                            }
                                            break;

                                        case FtpCmd.PASS:
                                            switch (lastCmdSent.function)
                                            {
                                                case FtpFunct.Login:
                                                    break;
                                                default:
                                                    break;

                                            }
                                            break;

                                        default:
                                            break;
                                    }
                                    break;

                                default:
                                    break;
                            }
                            break;

                        case "5":
                            switch (code[2].ToString())
                            {
                                // 350: the server is waiting for a follow-up command after REST or
                                // RNFR.
                                case "0":
                                    switch (lastCmdSent.cmd)
                                    {
                                        case FtpCmd.REST:
                                            switch (lastCmdSent.function)
                                            {
                                                case FtpFunct.Login:
                                                    // A 350 reply to the REST 0 sent at login shows the
                                                    // server supports restarts.
                                                    canResume = true;
                                                    break;

                                                case FtpFunct.GetFile:
                                                    SendFtpCmd(FtpCmd.RETR, filename, lastCmdSent.function);
                                                    ProcessFtpRply(CmdCtrlRecvCmd());
                                                    break;

                                                default:
                                                    break;
                                            }

                                            break;

                                        case FtpCmd.RNFR:
                                            // RNTO is sent with the new name that RenameFile
                                            // stored in renTo.
                                            SendFtpCmd(FtpCmd.RNTO, renTo, lastCmdSent.function);
                                            ProcessFtpRply(CmdCtrlRecvCmd());
                                            break;

                                        default:
                                            break;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // 340 and 342 are accepted with no further command.
                        case "4":
                            switch (code[2].ToString())
                            {
                                //break, try again
                                case "0":
                                    break;

                                //break, empty dir 
                                case "2":
                                    break;



                                default:
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                    break;

                // 4xx replies: 421 always closes the data sockets, and 425 or 426 close them when
                // a listing or transfer was waiting on a data connection.
                case "4":
                    switch (code[1].ToString())
                    {
                        case "2":
                            switch (code[2].ToString())
                            {
                                case "1":
                                    CloseDataConn();
                                    break;
                                case "5":
                                    switch (lastCmdSent.cmd)
                                    {
                                        case FtpCmd.LIST:
                                            CloseDataConn();
                                            break;
                                        case FtpCmd.APPE:
                                            CloseDataConn();
                                            break;
                                        case FtpCmd.STOR:
                                            CloseDataConn();
                                            break;
                                        case FtpCmd.RETR:
                                            CloseDataConn();
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                case "6":
                                    switch (lastCmdSent.cmd)
                                    {
                                        case FtpCmd.LIST:
                                            CloseDataConn();
                                            break;
                                        case FtpCmd.STOR:
                                            CloseDataConn();
                                            break;
                                        case FtpCmd.RETR:
                                            CloseDataConn();
                                            break;
                                        case FtpCmd.APPE:
                                            CloseDataConn();
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // 450 closes the data sockets; 451 closes them after LIST, STOR, RETR or
                        // APPE; 452 takes no action.
                        case "5":
                            switch (code[2].ToString())
                            {
                                case "0":
                                    CloseDataConn();
                                    break;
                                case "1":
                                    switch (lastCmdSent.cmd)
                                    {
                                        case FtpCmd.LIST:
                                            CloseDataConn();
                                            break;
                                        case FtpCmd.STOR:
                                            CloseDataConn();
                                            break;
                                        case FtpCmd.RETR:
                                            CloseDataConn();
                                            break;
                                        case FtpCmd.APPE:
                                            CloseDataConn();
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                case "2":
                                    break;



                                default:
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                    break;

                // 5xx replies end the current exchange; several of them close the data sockets so
                // the next transfer starts from a fresh connection.
                case "5":
                    switch (code[1].ToString())
                    {

                        case "0":
                            switch (code[2].ToString())
                            {
                                case "0":
                                    break;
                                case "1":
                                    CloseDataConn();
                                    break;

                                case "2":
                                    switch (lastCmdSent.cmd)
                                    {
                                        case FtpCmd.REST:
                                            switch (lastCmdSent.function)
                                            {
                                                case FtpFunct.Login:
                                                    // A 502 reply to the REST 0 sent at login turns
                                                    // resuming off.
                                                    canResume = false;
                                                    break;

                                                default:
                                                    break;
                                            }
                                            break;
                                        // A 502 reply to APPE turns appending off, closes the
                                        // local file and the data sockets.
                                        case FtpCmd.APPE:
                                            canAppend = false;
                                            ioStream.Close();
                                            CloseDataConn();
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                case "3":
                                    switch (lastCmdSent.cmd)
                                    {
                                        case FtpCmd.PASS:
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                // 504 closes the data sockets.
                                case "4":
                                    //break, full data conn
                                    CloseDataConn();
                                    break;

                                default:
                                    break;
                            }
                            break;
                        case "3":
                            switch (code[2].ToString())
                            {
                                case "0":
                                    break;
                                //break, not logged in to dos
                                case "2":
                                    break;

                                default:
                                    break;
                            }
                            break;
                        case "5":
                            switch (code[2].ToString())
                            {
                                // 550 after RETR closes the data sockets; 551 to 553 take no
                                // action.
                                case "0":
                                    switch (lastCmdSent.cmd)
                                    {
                                        case FtpCmd.RETR:
                                            //close conn
                                            CloseDataConn();
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                case "1":
                                    break;
                                case "2":
                                    break;
                                //break, incorrent filename
                                case "3":
                                    break;
                                default:
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                    break;


                default:
                    break;

            }
        }

        // closes the connection
        public void CloseFTPConnection()
        {
            // Closes the control socket and swallows any exception from Close; the data sockets
            // are not touched.
            try
            {
                ctrlConn.Close();
            }
            catch (System.Exception)
            {

            }
        }

        // Spawns a listening data conn for active mode

        void SpawnDataConn()
        {

            // Create new socket
            IPHostEntry thisHost = Dns.Resolve(Dns.GetHostName());
            // Port 0 lets the operating system pick a free port, which CreatePortParam then
            // reports in PORT; the first address in the host entry is used, and up to 5 pending
            // connections can wait.
            IPEndPoint serverEP = new IPEndPoint(thisHost.AddressList[0], 0);
            dataConn = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            dataConn.Bind(serverEP);
            dataConn.Listen(5);
        }

        // Takes no params
        // Accepts a dataConn and sets it to the TxConn member variable
        void AcceptDataConn()
        {
            // Accept blocks until the server opens the data connection announced by PORT.
            txConn = dataConn.Accept();
        }

        // Takes the ipandport param

        void CreatePasvConn(string ipandport)
        {

            // initialize txConn
            string[] sConn = ipandport.Split(new Char[] { ':' });
            // The "ip:port" string is split at ':': "a.b.c.d:49170" gives host "a.b.c.d" and port
            // 49170; the first address of the resolved entry is used.
            IPHostEntry hostCurr = Dns.Resolve(sConn[0]);
            int Port = Convert.ToInt32(sConn[1]);
            IPEndPoint ipEpServer = new IPEndPoint(hostCurr.AddressList[0], Port);

            txConn = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            //Connect to Remote EndPoint
            txConn.Connect(ipEpServer);
        }

        // Takes a param of the pasv reply from the server in the format:
        /*		227 Entering Passive Mode (203,0,113,131,192,18)
                where "203,0,113,131,192,18" is the ip and port in comma format
                Returns the parsed param ready for the connect in the form of "203.0.113.131:49170"
        */

        string CreatePasvParam(string param)
        {

            // First: trim off the response code
            param = param.Remove(0, 23);

            // Second: Parse, convert, store as a string "203.0.113.131:4712" in format "ip:port"
            string[] psv = param.Split(new char[] { ',' });
            // Called with frontcode, so the 23 characters removed before the split are exactly
            // "Entering Passive Mode ("; with other wording the six numbers would not line up.
            // What is left is "h1,h2,h3,h4,p1,p2)\r\n".
            string newParam;
            newParam = psv[0] + "." + psv[1] + "." + psv[2] + "." + psv[3];
            // The port is p1 × 256 + p2: for "192,18)", 192 × 256 = 49152, plus 18 gives 49170.
            int port = 256 * Convert.ToInt32(psv[4]);
            // The last field is cut at ')', which drops the bracket and the trailing CRLF.
            psv[5] = psv[5].Substring(0, psv[5].IndexOf(')'));
            port += Convert.ToInt32(psv[5]);
            newParam += ":" + port;
            return newParam;

        }

        string CreatePortParam()
        {
            // First: get current ip
            string host = Dns.GetHostName();
            // Builds the PORT argument "h1,h2,h3,h4,p1,p2" from the host's first address and the
            // listening port of dataConn, so SpawnDataConn must run first.
            IPHostEntry hostCurr = Dns.GetHostByName(host);
            host = hostCurr.AddressList[0].ToString();

            // Second, split the ip into its parts
            // string.Split didn't work :(
            IEnumerator enumerator = host.GetEnumerator();
            string[] ip = new string[4];
            // The address is split by walking its characters: for "a.b.c.d" each pass moves onto
            // the first character of a part and collects characters until a '.' or the end, giving
            // four parts.
            for (int i = 0; i < 4; i++)
            {

                enumerator.MoveNext();
                while (enumerator.Current.ToString() != ".")
                {
                    ip[i] = ip[i] + enumerator.Current.ToString();

                    if (enumerator.MoveNext() == false)
                    {
                        break;
                    }

                }
            }

            // The port is split into high and low bytes: 49170 gives 49170 / 256 = 192 and 49170 −
            // 192 × 256 = 18.
            int Port = ((IPEndPoint)(dataConn.LocalEndPoint)).Port;
            int Port1 = Port / 256;
            int Port2 = Port - Port1 * 256;

            StringBuilder param = new StringBuilder();
            param.Append(ip[0]);
            param.Append(",");
            param.Append(ip[1]);
            param.Append(",");
            param.Append(ip[2]);
            param.Append(",");
            param.Append(ip[3]);
            param.Append(",");
            param.Append(Port1);
            param.Append(",");
            param.Append(Port2);

            return param.ToString();

        }

        // Takes a byte arry as param
        // Sends that ba command string
        void CmdCtrlSend(byte[] data)
        {
            // Send may transmit fewer bytes than requested, so the remainder is sent from offset n
            // until the whole command has gone out.
            int n = ctrlConn.Send(data, 0, data.Length, SocketFlags.None);
            while (n < data.Length)
                n += ctrlConn.Send(data, n, data.Length - n, SocketFlags.None);
        }

        // Takes the command & a param
        // Returns a command + "\r\n\"
        string CreateFtpCmd(FtpCmd cmd, string param)
        {
            StringBuilder sb = null;
            // The enum name becomes the command word: CWD with "pub" gives "CWD pub\r\n", and PWD
            // with an empty parameter gives "PWD\r\n".
            if (param.Length == 0)
            {
                sb = new StringBuilder();
                sb.Append(cmd.ToString());
                sb.Append("\r\n");
                return sb.ToString();
            }
            else
            {
                sb = new StringBuilder();
                sb.Append(cmd.ToString());
                sb.Append(" ");
                // CR and LF are removed from the parameter so it cannot end the command line early
                // and start a second command.
                sb.Append(param.Replace("\r", "").Replace("\n", ""));
                sb.Append("\r\n");
                return sb.ToString();
            }

        }
        #endregion Helper Server Command Functions
    }
}
