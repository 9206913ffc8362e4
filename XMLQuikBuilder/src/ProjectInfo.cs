/*
 * Holds a project's name, directory, schema file, data file locations and XML file name as plain
 * strings, each read and written through its own get/set method pair. The instance keeps no other
 * state, and the fields do not depend on each other.
 */
using System.Windows.Forms;

namespace XMLQuikBuilder
{
	public class ProjectInfo
	{
        private string mProjectName;
        private string mProjectDirectory;
        private string mSchemaFile;
        private string mDataFileLocations;
        private string mXmlFileName;

        /// <summary>
        /// Running Initialize here means a new instance returns empty strings, not null, from every
        /// getter.
        /// </summary>
        public ProjectInfo()
        {
            Initialize();
        }

        public string GetProjectName()
        {
            return mProjectName;
        }

        /// <summary>
        /// Like the other setters, this stores the value unchecked, so null or an empty string
        /// reaches the matching getter unchanged.
        /// </summary>
        public void SetProjectName(string ProjName)
        {
            mProjectName = ProjName;
        }

        public string GetProjectDirectory()
        {
            return mProjectDirectory;
        }

        public void SetProjectDirectory(string ProjDirectory)
        {
            mProjectDirectory = ProjDirectory;
        }

        public string GetDataFileLocations()
        {
            return mDataFileLocations;
        }

        public void SetDataFileLocations(string DataFileLocations)
        {
            mDataFileLocations = DataFileLocations;
        }

        public string GetSchemaFile()
        {
            return mSchemaFile;
        }

        public void SetSchemaFile(string SchemaFile)
        {
            mSchemaFile = SchemaFile;
        }

        public string GetXmlFileName()
        {
            return mXmlFileName;
        }

        public void SetXmlFileName(string XmlFileName)
        {
            mXmlFileName = XmlFileName;
        }

        /// <summary>
        /// Being public, this can also reset a reused instance, clearing all five fields back to
        /// empty strings.
        /// </summary>
        public void Initialize()
        {
            mProjectName = "";
            mSchemaFile = "";
            mProjectDirectory = "";
            mDataFileLocations = "";
            mXmlFileName = "";
        }
	}
}
