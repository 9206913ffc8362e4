/*
 * Two COM-visible classes that carry error details: one for run-time errors, and one for schema
 * validation errors, which also holds an error type. AutoDual exposes their read-only properties
 * to COM clients through a dual interface. The fields are internal, so only this assembly fills
 * them in. The public parameterless constructors let COM clients create instances, and line and
 * column read -1 until a position is stored.
 */
using System.Runtime.InteropServices;

namespace XMLQuikBuilderLib
{
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class RENVAREXRunTimeErrorInfo
    {
        private XMLGUIComponent pMainGUI;
        internal string mErrorMessage = "";
        internal int mLineNumber = -1;
        internal int mColumnNumber = -1;

        public RENVAREXRunTimeErrorInfo()
        {
            mErrorMessage = "";
            mLineNumber = -1;
            mColumnNumber = -1;
        }
        internal RENVAREXRunTimeErrorInfo(XMLGUIComponent pMain)
        {
            mErrorMessage = "";
            mLineNumber = -1;
            mColumnNumber = -1;
            pMainGUI = pMain;
        }
        public string ErrorMessage
        {
            get { return mErrorMessage; }
        }
        public int LineNumber
        {
            get { return mLineNumber; }
        }
        public int ColumnNumber
        {
            get { return mColumnNumber; }
        }
    }

    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class RENVAREXSchemaErrorInfo
    {
        /// <summary>
        /// Keeps the enum's default value until this assembly sets it.
        /// </summary>
        internal ObreVia.VALIDATION_ERRORTYPE mErrorType;
        internal string mErrorMessage = "";
        internal int mLineNumber = -1;
        internal int mColumnNumber = -1;

        /// <summary>
        /// These constructors set only the message; line and column keep their field default of -1,
        /// and pMain is not stored.
        /// </summary>
        public RENVAREXSchemaErrorInfo()
        {
            mErrorMessage = "";
        }
        internal RENVAREXSchemaErrorInfo(XMLGUIComponent pMain)
        {
            mErrorMessage = "";
        }
        public string ErrorMessage
        {
            get { return mErrorMessage; }
        }
        public ObreVia.VALIDATION_ERRORTYPE ErrorType
        {
            get { return mErrorType; }
        }
        public int LineNumber
        {
            get { return mLineNumber; }
        }
        public int ColumnNumber
        {
            get { return mColumnNumber; }
        }
    }
}
