namespace XMLQuikBuilderLib 
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.IO;
	using System.Linq;
	using System.Text;
	using System.Windows.Forms;
	using System.Xml;
	using System.Xml.Serialization;
	using System.Xml.Schema;
	using ObreVia;

	
	/// <summary>
	/// XMLGUIComponent class
	/// </summary>
	public partial class XMLGUIComponent
	{
		/// <summary>
		/// XMLGUIComponent constructor
		/// </summary>
		/// <param name="Edition">The edition.</param>
		public XMLGUIComponent(string Edition)
		{
			// An empty edition stops construction here, before any field is set. A null Edition
			// fails on Length with a NullReferenceException instead of reaching this check.
			if (Edition.Length == 0)
			{
				throw new ArgumentNullException("Edition", "Edition cannot be null");
			}

			// The file name starts empty, so CreateXML leaves it empty unless it is given a
			// non-empty XmlName.
			mXmlFileName = "";

			// Edition is converted into capital letters
			mEdition = Edition.ToUpper();

			// Comparisons run on the upper-cased value, so any casing of an edition name matches.
			// These two keys return at once, with no license object created.
			if (mEdition == "STUDIO_EDITION_KEY")
			{
				return;
			}

			if (mEdition == "INTERNAL_EDITION_KEY")
			{
				return;
			}

			// The DEVELOPER edition configures a LicenseProvider with a product code and a
			// registry location and runs CheckLicense; its result is not read here, so what a
			// failed check does rests with LicenseProvider.
			if (mEdition == "DEVELOPER")
			{
				LicenseProvider loLicense=new LicenseProvider();
				loLicense.ProductCode="XQBDevRelease1.2";
				loLicense.NetworkRegPath="SOFTWARE\\DRADATOR\\NetworkLicPath";
				loLicense.NetworkRegKey="XML_Quik_Bulder_Dev_Tools_v1.2";
				loLicense.CheckLicense();
                return;
			}

			// Any other edition gets an error box and a request to end the application's message
			// loop.
			MessageBox.Show("Invalid Edition specified. Only 'Developer' edition is allowed. Program cannot proceed.","XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Error);
			Application.Exit();

		} // XMLGUIComponent Constructor
		
		internal static void CreateDynamicGUI()
		{
		} // CreateDynamicGUI()

		/// <summary>
		/// CreateXML
		/// </summary>
		/// <param name="XsdFilename">The Xsd filename.</param>
		/// <param name="XmlFileLocation">The XmlFileLocation.</param>
		/// <param name="XmlName">Name of the XML.</param>
		/// <returns>bool value.</returns>
		public bool CreateXML(string XsdFilename, string XmlFileLocation, string XmlName)
		{
			// Builds an empty form for a new document: it resets the error stores, loads the
			// schema, lets the user pick the document element, builds the controls and lays them
			// out. Both the schema name and the folder must be non-empty; XmlName may be empty,
			// and then the current file name is kept.
			if (XsdFilename.Length == 0)
			{
				throw new ArgumentNullException("XsdFilename", "XSD file name cannot be null");
			}
			if (XmlFileLocation.Length == 0)
			{
				throw new ArgumentNullException("XmlFileLocation", "XML file location cannot be null");
			}

			// The same three editions that the constructor accepts without an error box are
			// required here; for any other, the application is asked to exit.
			if ((mEdition != "INTERNAL_EDITION_KEY") && (mEdition != "DEVELOPER") && (mEdition != "STUDIO_EDITION_KEY"))
			{
				Application.Exit();
			}
			
			// Create xml handler
			try
			{
				// Example: a folder of data\out becomes data\out\, so a file name can be appended
				// directly whenever the folder and a name are joined, as OpenXML does with
				// XmlFileLocation + XmlFileName.
				if (XmlFileLocation.EndsWith("\\") == false)
				{
					StringBuilder loString = new StringBuilder();
					loString.Append(XmlFileLocation);
					loString.Append("\\");
					XmlFileLocation = loString.ToString();
				}

				// The normalized folder is kept in mDataFileLocations, which therefore ends with a
				// backslash after every CreateXML or OpenXML.
				mDataFileLocations = XmlFileLocation;
				// Both error stores are rebuilt with mMaxErrors slots and their counters zeroed,
				// so each build reports only its own errors. The schema error array and its
				// counter are static, so this reset clears them for every XMLGUIComponent instance
				// in the process.
				mSchemaCompilationError = new RENVAREXSchemaErrorInfo[mMaxErrors];
				mXsdFilename = XsdFilename;
				mSchemaCompilationErrorCounter = 0;

				mRunTimeErrorInfo = new RENVAREXRunTimeErrorInfo[mMaxErrors];
				mRuntimeErrorCounter = 0;

				if (XmlName.Length != 0)
				{
					XMLFileName = XmlName;			
				}
				// False sends BuildXMLSchemaStructure down the branch that asks the user which
				// global element becomes the root, since there is no data document to take the
				// root from.
				mXmlParsingHandled = false;

				// The wait cursor covers the schema load, the element dialog and the control
				// build.
				Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				// LoadXsdFile records its own XML and schema exceptions in the runtime error list,
				// so false here only tells the caller the schema could not be read; the reason is
				// in RunTimeErrorInfo.
				if (LoadXsdFile(mXsdFilename) == false)
				{
					return false;
				}

				// Build Schema structure
				if (BuildXMLSchemaStructure(null) == false)
				{
					// BuildXMLSchemaStructure was given null as the data document; it returns
					// false when the schema has no global element or the element dialog was
					// aborted.
					return false;
				}

				// Layout runs only once the whole control tree exists, because
				// ArrangeGUIComponents moves nested group boxes into tab pages and sizes each
				// container from its children.
				ArrangeGUIComponents();
				Cursor.Current = System.Windows.Forms.Cursors.Default;		
			}
			catch (Exception exc)
			{
				// Exceptions from any step above are added to the runtime error list instead of
				// reaching the caller.
				setRunTimeErrorInfo(exc.Message);
			}
            
            return true;
		}

		/// <summary>
		/// OpenXML
		/// </summary>
		/// <param name="XsdFilename">The Xsd filename.</param>
		/// <param name="XmlFileLocation">The XmlFileLocation.</param>
		/// <param name="XmlFileName">Name of the XML file.</param>
		/// <returns>bool value.</returns>
		public bool OpenXML(string XsdFilename, string XmlFileLocation, string XmlFileName)
		{
			// Builds the form from an existing data file: it validates the file against the
			// schema, builds controls for the global element matching the file's root, lays them
			// out and flags the form as saved. Unlike CreateXML it also needs a non-empty file
			// name, since the file must be read.
			if (XsdFilename.Length == 0)
			{
				throw new ArgumentNullException("XsdFilename", "XSD file name cannot be null");
			}

			if (XmlFileName.Length == 0)
			{
				throw new ArgumentNullException("XmlFileName", "XML file name cannot be null");
			}

			if (XmlFileLocation.Length == 0)
			{
				throw new ArgumentNullException("XmlFileLocation", "XML file location cannot be null");
			}

			if ((mEdition != "INTERNAL_EDITION_KEY") && (mEdition != "DEVELOPER") && (mEdition != "STUDIO_EDITION_KEY"))
			{
				Application.Exit();
			}

			try
			{
				if (XmlFileLocation.EndsWith("\\") == false)
				{
					StringBuilder loString = new StringBuilder();
					loString.Append(XmlFileLocation);
					loString.Append("\\");
					XmlFileLocation = loString.ToString();
				}

				mDataFileLocations = XmlFileLocation;
				// The file name is stored as given; the path read below is the normalized folder
				// followed by this name.
				mXmlFileName = XmlFileName;
				mSchemaCompilationErrorCounter = 0;
				mSchemaCompilationError = new RENVAREXSchemaErrorInfo[mMaxErrors];
				mRunTimeErrorInfo = new RENVAREXRunTimeErrorInfo[mMaxErrors];
				mRuntimeErrorCounter = 0;

				// True makes BuildXMLSchemaStructure take the document element from the loaded
				// file instead of showing the element dialog; it is set back to false once the
				// form is built.
				mXmlParsingHandled = true;

				// Process XSD Document 
				if (LoadXsdFile(XsdFilename) == false)
				{
					return false;
				}

				// The document stays empty unless LoadXmlFile completes its validating read
				// without an exception and then loads the file into it.
				XmlDocument lpDataDoc = new XmlDocument();
				
				// Process XML Document; a file that can't be read gives no form to save over it
				if (LoadXmlFile((XmlFileLocation + XmlFileName), XsdFilename, lpDataDoc) == false)
				{
					return false;
				}

				// Unlike CreateXML, the wait cursor starts only after the file has been validated
				// and loaded.
				Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				// Build Schema structure
				if (BuildXMLSchemaStructure(lpDataDoc) == false)
				{
					return false;
				}

				ArrangeGUIComponents();

				// As in CreateXML, the wait cursor is restored once the form is laid out.
				Cursor.Current = System.Windows.Forms.Cursors.Default;

				// The form's mDataSaved flag is set once its controls are built from the file;
				// CreateXML does not set it.
				GuiCollection.mDataSaved = true;
				mXmlParsingHandled = false;
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
			return true;
		}
		
		/// <summary>
		/// Get GUI collection
		/// </summary>
		/// <returns>GUI collection object.</returns>
		public Form GUI()
		{
			// Returns the form built by the last CreateXML or OpenXML call; the value is null
			// before either has run and after DestroyGUI.
			try
			{
				return this.GuiCollection;
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
			return null;
		}

		/// <summary>
		/// Destroy GUI
		/// </summary>
		public void DestroyGUI()
		{
			// Closes the form and drops the reference, so GUI then returns null. A second call
			// meets a null reference, and the exception is added to the runtime error list.
			try
			{
				this.GuiCollection.Close();
				this.GuiCollection = null;
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Max TabPage Height
		/// </summary>
		public int MaxTabPageHeight
		{
			set
			{
				// Read by ArrangeTabPageComponents as the height cap for each tab page; the
				// default is 500.
				this.mMaxTabPageHeight = value;
			}

			get
			{
				return mMaxTabPageHeight;
			}
		}
			
		/// <summary>
		/// Maximum errors
		/// </summary>
		public int MaxErrors
		{
			
			get
			{
				// Read-only: the length of both error arrays, set to 100 by the field initializer.
				return mMaxErrors;	
			}
		}

		/// <summary>
		/// Runtime errors count
		/// </summary>
		public int RunTimeErrorCount
		{
			set
			{
				// Settable so a caller can clear the count; the entries already in
				// RunTimeErrorInfo stay. The count can exceed MaxErrors, because
				// setRunTimeErrorInfo keeps counting after the array is full.
				this.mRuntimeErrorCounter = value;
			}
            
			get
			{
				return mRuntimeErrorCounter;
			}
		}

		/// <summary>
		/// Schema compile errors count
		/// </summary>
		public int SchemaCompilationErrorCount
		{
			set
			{
				// The counter is static and shared by all instances; ValidationCallbackOne keeps
				// incrementing it past the 100 entries it stores.
				mSchemaCompilationErrorCounter = value;
			}

			get
			{
				return mSchemaCompilationErrorCounter;
			}
		}
		/// <summary>
		/// Attribute color
		/// </summary>
		public Color AttributeColor
		{
			set
			{
				// Used as the fore color of the labels that ProcessDataType builds for attributes.
				this.mAttributeColor = value;
			}
            
			get
			{
				return mAttributeColor;
			}
		}

		/// <summary>
		/// ComplexType color
		/// </summary>
		public Color ComplexTypeColor
		{
			set
			{
				this.mComplexTypeColor = value;
			}
            
			get
			{
				return mComplexTypeColor;
			}
		}
	
		/// <summary>
		/// Reference color
		/// </summary>
		public Color ReferenceColor
		{
			set
			{
				// Used as the fore color of labels for elements declared through ref to a global
				// element.
				this.mReferenceColor = value;
			}
            
			get
			{
				return mReferenceColor;
			}
		}

		/// <summary>
		/// Other color
		/// </summary>
		public Color OtherColor
		{
			set
			{
				this.mOtherColor = value;
			}
            
			get
			{
				return mOtherColor;
			}
		}
	
		/// <summary>
		/// Boolean type control 
		/// </summary>
		public bool BooleanTypeCombo
		{
			set
			{
				// True gives boolean fields a combo box with two items; false gives a
				// RENVAREXBooleanType pair of radio buttons. Only controls built after the change
				// are affected.
				this.mBooleanTypeCombo = value;
			}
            
			get
			{
				return mBooleanTypeCombo;
			}
		}
	
		/// <summary>
		/// Output for Radio Button
		/// </summary>
		public bool BooleanTRUEFALSE
		{
			set
			{
				// Chooses the captions of both boolean controls: True and False when set, Yes and
				// No otherwise.
				this.mBooleanTRUEFALSE = value;
			}
            
			get
			{
				return mBooleanTRUEFALSE;
			}
		}

		/// <summary>
		/// Default boolean
		/// </summary>
		public bool DefaultBooleanValue
		{
			set
			{
				// Chooses which of the two boolean options starts selected: True or Yes when set,
				// False or No otherwise.
				this.mDefaultBooleanValue = value;
			}
            
			get
			{
				return mDefaultBooleanValue;
			}
		}
	
		/// <summary>
		/// Culture
		/// </summary>
		public string Culture
		{
			set
			{
				this.mCulture = value;
			}
			
			get
			{
				return mCulture;
			}
		}

		/// <summary>
		/// Schema compilation error
		/// </summary>
		public RENVAREXSchemaErrorInfo[] SchemaCompilationError
		{
			get
			{
				// The static array filled by ValidationCallbackOne; only the first
				// SchemaCompilationErrorCount entries, at most 100, are set, and the array is null
				// until CreateXML or OpenXML runs.
				return mSchemaCompilationError;
			}
		}

		/// <summary>
		/// Runtime error
		/// </summary>
		public RENVAREXRunTimeErrorInfo[] RunTimeErrorInfo
		{
			get
			{
				// Entries from index 0 up to RunTimeErrorCount, capped at MaxErrors, are set and
				// the rest are null. The array itself is null until CreateXML or OpenXML runs.
				return mRunTimeErrorInfo;
			}
		}

		/// <summary>
		/// Rename Xml
		/// </summary>
		public bool RenameButton
		{
			set
			{
				// When false, InsertControlButtons creates the Rename button and then hides it.
				this.mRenameButton = value;
			}
            
			get
			{
				return this.mRenameButton;
			}
		}

		/// <summary>
		/// Text editor
		/// </summary>
		public bool TextEditor
		{
			set
			{
				// When false, CalculateFormDimensions hides the form's cmdEditor button.
				this.mTextEditor = value;
			}

			get
			{
				return this.mTextEditor;
			}
		}
	
		/// <summary>
		/// XML file name
		/// </summary>
		public string XMLFileName
		{
			get
			{
				return mXmlFileName;
			}

			set
			{
				// CreateXML sets this from a non-empty XmlName, and OpenXML from its XmlFileName
				// argument.
				this.mXmlFileName = value;
			}
		}

		/// <summary>
		/// No of element column
		/// </summary>
		public int NoOfElementColumns
		{
			get
			{
				// mElementColumns counts layout slots per row and each field takes two, a label
				// and its input, so the stored value is twice the column count. Example: setting 3
				// stores 6; the default field value 4 reads back as 2.
				return (mElementColumns/2);
			}

			set
			{
				mElementColumns = 2*value;
			}
		}

		/// <summary>
		/// Load xsd file
		/// </summary>
		/// <param name="XsdFileName">The XSD file name.</param>
		/// <returns>bool value.</returns>
		private bool LoadXsdFile(string XsdFileName)
		{
			// Reads the schema file twice: once as an XmlSchema, compiled for the Process*
			// methods, and once as a DOM document for the XPath lookup in IsElementReferenced. It
			// then fills mNameSpaceMgr from the prefixes the schema declares. The reader is
			// declared before the try so the catch blocks can close it.
			XmlTextReader loXSDData = null;

			try
			{
				loXSDData=new XmlTextReader(XsdFileName);
				// With no resolver, the reader does not fetch external resources named in the
				// schema file.
				loXSDData.XmlResolver = null;
				// With a null handler, XmlSchema.Read throws XmlSchemaException for a malformed
				// schema, which the first catch records with its line and column.
				mSchema = XmlSchema.Read(loXSDData, null);
				
				if(mSchema.IsCompiled == false)
				{
					// Compilation reports through ValidationCallbackOne instead of throwing, so a
					// schema with compile errors still returns true here; its messages end up only
					// in the static SchemaCompilationError array.
					mSchema.Compile(new System.Xml.Schema.ValidationEventHandler(ValidationCallbackOne));
				}

				// The DOM copy uses the same no-resolver setting as the reader above.
				mpSchemaDOMDoc.XmlResolver = null;
				mpSchemaDOMDoc.Load(XsdFileName);
				// The manager shares the DOM's name table, so the prefixes added below resolve in
				// XPath queries against that DOM.
				mNameSpaceMgr = new XmlNamespaceManager(mpSchemaDOMDoc.NameTable);

				XmlSerializerNamespaces loNamespaces = mSchema.Namespaces;
				XmlQualifiedName[] loQualifiedNameArray = loNamespaces.ToArray();

				foreach (XmlQualifiedName loQName in loQualifiedNameArray)
				{	
					// The schema's own target namespace is always bound to the fixed prefix "mivanor",
					// so XPath queries can use one known prefix whatever prefix the schema file
					// declares. All other declared prefixes keep their own names.
					if (loQName.Namespace == mSchema.TargetNamespace)
					{
						mNameSpaceMgr.AddNamespace("mivanor", loQName.Namespace);
					}
					else
					{
						// For other entries Name holds the declared prefix; a default declaration,
						// with an empty prefix, lands here only when it is not the target
						// namespace.
						mNameSpaceMgr.AddNamespace(loQName.Name, loQName.Namespace);
					}
				}
			}
			catch (XmlSchemaException loSchemaException)
			{
				// Only XML and schema exceptions are handled here; an I/O exception, such as for a
				// file that does not exist, passes to the caller's catch.
				loXSDData.Close();
				setRunTimeErrorInfo(loSchemaException.Message, loSchemaException.LineNumber, loSchemaException.LinePosition);
				return false;
			}
			catch (XmlException loXMLException)
			{
				loXSDData.Close();
				setRunTimeErrorInfo(loXMLException.Message, loXMLException.LineNumber, loXMLException.LinePosition);
				return false;
			}
			loXSDData.Close();
			
			return true;
		}

		/// <summary>
		/// Build XML Schema Structure
		/// </summary>
		/// <param name="pDataDoc">The data document.</param>
		/// <returns>boll value.</returns>
		private bool BuildXMLSchemaStructure(XmlDocument pDataDoc)
		{
			// Creates a new form and main tab control for each build, then chooses the document
			// element: taken from the data document when mXmlParsingHandled is set, or picked by
			// the user from all global elements otherwise. It returns false for a schema with no
			// global element, a root name with no matching global element, or an aborted dialog.
			try
			{
				// The form receives the data document, which is null when called from CreateXML;
				// the main tab control is tied to this new form, so the two are always replaced
				// together.
				GuiCollection = new NBGGUICollection(pDataDoc, this);
				this.pTabControl = new RENVAREXTabControl(this, this.GuiCollection);

				// Elements of a compiled schema holds only global element declarations; local
				// elements are reached later by walking content models.
				oElements = mSchema.Elements;

				if( oElements.Count <= 0 ) 
				{
					MessageBox.Show("Schema does not contain Document Element","XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Error);
					return false;
				}

				if (mXmlParsingHandled == true)
				{
					// pDataDoc must be non-null on this branch; OpenXML passes the document it has
					// just loaded.
					XmlElement pNode = pDataDoc.DocumentElement;
					if ((PreProcessAllElements(pNode.LocalName)) == false)
					{
						return false;
					}
				}
				else
				{
					if (oElements.Count > 0)
					{
						// The dialog receives this component and a list of every global element
						// name, with the first one selected. PreProcessAllElements is not called
						// on this branch here.
						MIVANORDocNodeSelect loElementSelect = new MIVANORDocNodeSelect(this);
						loElementSelect.cbElements.Items.Clear();

						foreach( DictionaryEntry oDE in oElements )
						{
							XmlSchemaElement oMyElement = (XmlSchemaElement) oDE.Value;
							loElementSelect.cbElements.Items.Add(oMyElement.Name);
						}

						loElementSelect.cbElements.SelectedIndex=0;

						// Only Abort counts as a cancel; any other dialog result lets the build go
						// on.
						if (loElementSelect.ShowDialog() == DialogResult.Abort)
						{
							setRunTimeErrorInfo("Action Cancelled");
							return false;
						}
					}
				}

				Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
			
			return true;
		}

		/// <summary>
		/// Pre-process all elements
		/// </summary>
		/// <param name="DocElement">The document element.</param>
		/// <returns>bool value.</returns>
		internal bool PreProcessAllElements(string DocElement)
		{
			// Builds controls for each global element whose name matches DocElement, processing
			// complex ones from the root down with Identity "Parent"; false means no global
			// element matched.
			bool DocElementFound = false;
			
			foreach( DictionaryEntry oDE in oElements )
			{
				XmlSchemaElement oMyElement = (XmlSchemaElement) oDE.Value;
		
				// The comparison is case-sensitive, so a root named order does not match a schema
				// element Order. An empty DocElement matches every global element, so each one is
				// processed in turn.
				if( DocElement.Length == 0 || string.Compare(oMyElement.Name, DocElement) == 0)
				{
					DocElementFound = true;

					// A matching element with a simple or built-in type adds no fields, but it
					// still counts as found and still adds the tab control.
					if (oMyElement.ElementType is XmlSchemaComplexType)
					{
						ProcessElement(oMyElement, null, null, "Parent");
					}
					// Adds the main tab control to the form once for each matching element.
					GuiCollection.Controls.Add(this.pTabControl);
				}
			}	  // End of foreach
			
			// Records a runtime error when the data file's root has no global declaration with the
			// same name.
			if (DocElementFound == false)
			{
				setRunTimeErrorInfo("XML Document name does not match with the schema document element");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Is element referenced
		/// </summary>
		/// <param name="pElement">The element.</param>
		/// <returns>bool value.</returns>
		private bool IsElementReferenced(XmlSchemaElement pElement)
		{
			try
			{
				// This function will check whether Element is referenced anywhere in XML Schema Doc
				StringBuilder XPathExpression = new StringBuilder();
				XPathExpression.Append("//*[@ref='");
				XPathExpression.Append(pElement.Name);
				XPathExpression.Append("']");

				string XPath = XPathExpression.ToString();
				// Returns false when the DOM has no document element; an exception from the query
				// is recorded and also gives false.
				if (mpSchemaDOMDoc != null)
				{
					XmlNode pNode = mpSchemaDOMDoc.DocumentElement;
					if (pNode != null)
					{
						// The first match is enough, so SelectSingleNode stops the search there.
						XmlNode pRefNode = pNode.SelectSingleNode(XPath);
						if (pRefNode == null)
						{
							return false;
						}
						else
						{
							return true;
						}
					} //end if DocumentElement
				} //end if not nulll DOM doc	
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
			return false;
		}
		
		/// <summary>
		/// Validation callback one
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The args.</param>
		private static void ValidationCallbackOne(object sender, ValidationEventArgs args)
		{
			// Static so it can write the static error store; it runs once for each schema
			// compilation message. Only the first 100 messages are stored, matching the default
			// mMaxErrors, while the counter keeps counting. Example: 105 messages fill entries 0
			// to 99 and leave the count at 105.
			if (mSchemaCompilationErrorCounter < 100)
			{
				mSchemaCompilationError[mSchemaCompilationErrorCounter] = new RENVAREXSchemaErrorInfo();
				mSchemaCompilationError[mSchemaCompilationErrorCounter].mErrorMessage = args.Message;

				// Warnings and errors share one array and are told apart by mErrorType.
				if (args.Severity == XmlSeverityType.Warning)
				{
					mSchemaCompilationError[mSchemaCompilationErrorCounter].mErrorType = VALIDATION_ERRORTYPE.VALIDATION_WARNING;
				}
				else
				{
					mSchemaCompilationError[mSchemaCompilationErrorCounter].mErrorType = VALIDATION_ERRORTYPE.VALIDATION_ERROR;
				}

				// Line and column come from the exception attached to the event.
				XmlSchemaException loXmlException = args.Exception;
				mSchemaCompilationError[mSchemaCompilationErrorCounter].mLineNumber = loXmlException.LineNumber;
				mSchemaCompilationError[mSchemaCompilationErrorCounter].mColumnNumber = loXmlException.LinePosition;
			}
			mSchemaCompilationErrorCounter++;
		} // ValidationCallbackOne

		/// <summary>
		/// Process complex type
		/// </summary>
		/// <param name="complextype">The complextype.</param>
		/// <param name="pTabPage">The tab page.</param>
		/// <param name="pGroupBox">The group box.</param>
		/// <param name="ElementNameSpace">The element namespace.</param>
		/// <param name="ElementNSType">Element NS type.</param>
		private void ProcessComplexType(XmlSchemaComplexType complextype,RENVAREXTabPage pTabPage,RENVAREXGroupBox pGroupBox, string ElementNameSpace, NAMESPACE_TYPE ElementNSType)
		{
			// Adds controls for one complex type into the given tab page or group box: first the
			// attributes declared on the type, then its content by content type. Element-only
			// content goes to ProcessChoiceOrSequence, text-only content to
			// ProcessSimpleContentAttributes and mixed content to ProcessGroup; empty content adds
			// only the attributes.
			try
			{
	      		XmlSchemaParticle Particle;

				// Attributes is the type's own declaration list, holding local attributes and
				// attribute group references.
				foreach(object AttributeOBject in complextype.Attributes)
				{
				  // Process simpleTypeAttribute
					if(AttributeOBject is XmlSchemaAttribute)
					{
						XmlSchemaAttribute objAttribute = (XmlSchemaAttribute)AttributeOBject;

						ProcessAttribute(objAttribute,pTabPage,pGroupBox,ElementNameSpace,ElementNSType);						
					}
					else if(AttributeOBject is XmlSchemaAttributeGroupRef)
					{
						// A group reference is matched to a schema attribute group by local name
						// alone, ignoring its namespace. Only the group's direct attributes are
						// added; a group reference nested inside the group is passed over.
						XmlSchemaAttributeGroupRef oAttributeGroupRef = (XmlSchemaAttributeGroupRef)AttributeOBject;
						
						// Extract AttributeGroupRef Attributes
						foreach( DictionaryEntry oDE in mSchema.AttributeGroups )
						{
							XmlSchemaAttributeGroup oAttributeGroup = (XmlSchemaAttributeGroup) oDE.Value;

							if (oAttributeGroup.Name == oAttributeGroupRef.RefName.Name)
							{
								foreach(object oAttribute in oAttributeGroup.Attributes)
								{
									if(oAttribute is XmlSchemaAttribute)
									{
										ProcessAttribute((XmlSchemaAttribute) oAttribute, pTabPage,pGroupBox,ElementNameSpace,ElementNSType);					
									}
								}
							}	
						}	// End of foreach
						
					}
			}
				
				// AttributeUses is the compiled set of attributes that apply to the type,
				// including those gained through derivation, so a text-only type builds its
				// attribute fields from it.
				if (complextype.ContentType == XmlSchemaContentType.TextOnly)
				{
					// Simple Content with no child elements
					XmlSchemaObjectTable objTable = complextype.AttributeUses;
					ProcessSimpleContentAttributes(objTable, pTabPage, pGroupBox);
				}
				else if (complextype.ContentType == XmlSchemaContentType.ElementOnly)
				{
					// element child content
					if (complextype.Name != null)
					{
						// An anonymous type has no name and leaves the previous value in place.
						mCurrentComplexTypeName = complextype.Name;
					}
					// The declared Particle is tried first; ContentTypeParticle, the compiled
					// content model, is used when the type declares no sequence, all or choice
					// itself, as for a type derived from another. An all group is taken only from
					// the declared particle.
					if(complextype.Particle is XmlSchemaSequence || (complextype.Particle is XmlSchemaAll) || (complextype.Particle is XmlSchemaChoice))
					{
						Particle=complextype.Particle;
						// This is used for complex type directly specified 
						ProcessChoiceOrSequence(Particle,pTabPage,pGroupBox,ElementNameSpace,ElementNSType);
					}
					else if(complextype.ContentTypeParticle is XmlSchemaSequence || complextype.ContentTypeParticle is XmlSchemaChoice)
					{
						Particle=complextype.ContentTypeParticle;
						// This is used for complex type to be defined inside an element
						ProcessChoiceOrSequence(Particle,pTabPage,pGroupBox,ElementNameSpace,ElementNSType);
					}

				}
				else if (complextype.ContentType == XmlSchemaContentType.Mixed)
				{
					// Mixed content goes through ProcessGroup, which handles sequence and choice
					// and ignores an all group.
					Particle=complextype.Particle;
					ProcessGroup(Particle,pTabPage,pGroupBox,ElementNameSpace,ElementNSType);
				}
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Process simple type
		/// </summary>
		/// <param name="simpleType">The simple type.</param>
		/// <param name="pTabPage">The tab page.</param>
		/// <param name="pGroupBox">The group box.</param>
		/// <param name="controlName">Name of the control.</param>
		/// <param name="controlType">The control type.</param>
		/// <param name="bRequired">if set to <c>true</c> [b required].</param>
		/// <param name="DefaultValue">The default value.</param>
		/// <param name="ElementNameSpace">The element namespace.</param>
		/// <param name="ElementNSType">Element NS type.</param>
		private void ProcessSimpleType(XmlSchemaSimpleType simpleType,RENVAREXTabPage pTabPage,RENVAREXGroupBox pGroupBox,string controlName,XmlNodeType controlType,bool bRequired, string DefaultValue, string ElementNameSpace,NAMESPACE_TYPE ElementNSType)
		{
			try
			{
				// Only restriction content produces a control, through
				// ProcessRestrictionForSimpleType with every argument passed on; list and union
				// types add nothing.
				XmlSchemaSimpleTypeContent SchemaContent = simpleType.Content;

				if (SchemaContent is XmlSchemaSimpleTypeRestriction)
				{
					XmlSchemaSimpleTypeRestriction SimpleContent = (XmlSchemaSimpleTypeRestriction) SchemaContent;
					ProcessRestrictionForSimpleType(SimpleContent, pTabPage, pGroupBox, controlName, controlType, bRequired, DefaultValue, ElementNameSpace, ElementNSType);
				}
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Process choice simple type
		/// </summary>
		/// <param name="simpleType">The simple type.</param>
		/// <param name="pTabPage">The tab page.</param>
		/// <param name="pGroupBox">The ComplexChoice group box.</param>
		/// <param name="controlName">Name of the control.</param>
		/// <param name="controlType">The control type.</param>
		/// <param name="bRequired">if set to <c>true</c> [b required].</param>
		/// <param name="DefaultValue">The default value.</param>
		/// <param name="ElementNameSpace">The element namespace.</param>
		/// <param name="ElementNSType">Element NS type.</param>
		private void ProcessChoiceSimpleType(XmlSchemaSimpleType simpleType,RENVAREXTabPage pTabPage,RENVAREXChoiceGroupBox pGroupBox,string controlName,XmlNodeType controlType,bool bRequired, string DefaultValue, string ElementNameSpace,NAMESPACE_TYPE ElementNSType)
		{
			try
			{
				// Same as ProcessSimpleType, but the target is a choice group box and the work
				// goes to ProcessChoiceRestrictionForSimpleType.
				XmlSchemaSimpleTypeContent SchemaContent = simpleType.Content;

				if (SchemaContent is XmlSchemaSimpleTypeRestriction)
				{
					XmlSchemaSimpleTypeRestriction SimpleContent = (XmlSchemaSimpleTypeRestriction) SchemaContent;
					ProcessChoiceRestrictionForSimpleType(SimpleContent, pTabPage, pGroupBox, controlName, controlType, bRequired, DefaultValue, ElementNameSpace, ElementNSType);
				}
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Process choice or sequence
		/// </summary>
		/// <param name="particle">The particle.</param>
		/// <param name="pTabPage">The tab page.</param>
		/// <param name="pGroupBox">The group box.</param>
		/// <param name="ElementNameSpace">The element namespace.</param>
		/// <param name="ElementNSType">Element NS type.</param>
		private void ProcessChoiceOrSequence(XmlSchemaParticle particle,RENVAREXTabPage pTabPage,RENVAREXGroupBox pGroupBox,string ElementNameSpace,NAMESPACE_TYPE ElementNSType)
		{
			try
			{
				// Walks one sequence, choice or all particle and adds its items to the nearest
				// container. controlGroupValue holds the caption of the enclosing group box, else
				// of the tab page, and serves as a recursion guard: a child element with that same
				// name is skipped with a message instead of being expanded. Example: a group box
				// captioned Node holding an element Node shows "Skipping 'Node' element due to
				// recurrsion". Only the immediate container's caption is compared.
				string controlGroupValue="";
				StringBuilder loMessage= null;

				if (pGroupBox != null)
				{
					controlGroupValue=pGroupBox.Text;
				}
				else if ( pTabPage != null)
				{
					controlGroupValue=pTabPage.Text;
				}

				if (particle is XmlSchemaSequence)
				{
					XmlSchemaSequence oSequence = (XmlSchemaSequence) particle;
					if (oSequence == null)
					{
						return;
					}

					// Items are handled in schema order, so controls are added in the order the
					// sequence lists them.
					foreach(object seqObject in oSequence.Items)
					{
						// Items are dispatched by full CLR type name, so subclasses of these
						// schema types fall through without creating anything.
						switch(seqObject.GetType().ToString())
						{
							// Element references carry no Name, so they bypass the guard and go
							// straight to ProcessElement, which names them by RefName.
							case "System.Xml.Schema.XmlSchemaElement":
								XmlSchemaElement loElem = (XmlSchemaElement) seqObject;

								if(loElem.Name != null)
								{
									if(string.Compare(loElem.Name, controlGroupValue) == 0)
									{
										loMessage = new StringBuilder();

										loMessage.Append("Skipping '");
										loMessage.Append(loElem.Name);
										loMessage.Append("' element due to recurrsion");

										MessageBox.Show(loMessage.ToString(), "XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Error);
									}
									else
									{
										ProcessElement(loElem, pTabPage, pGroupBox, "Child");
									}
								}
								else
								{
									ProcessElement(loElem, pTabPage, pGroupBox, "Child");
								}
								break;

							// A wildcard becomes a free-text XHTML box when it names a namespace.
							case "System.Xml.Schema.XmlSchemaAny":
								ProcessAnyElement((XmlSchemaAny) seqObject, pTabPage, pGroupBox, "Child",ElementNameSpace,ElementNSType);
								break;
								
							// An XmlSchemaGroup item adds nothing.
							case "System.Xml.Schema.XmlSchemaGroup":
								break;

							// A group reference or a nested sequence adds its fields in place.
							case "System.Xml.Schema.XmlSchemaGroupRef":
								ProcessGroup(((XmlSchemaGroupRef) seqObject).Particle,pTabPage,pGroupBox,ElementNameSpace,ElementNSType);
								break;

							case "System.Xml.Schema.XmlSchemaSequence":
								ProcessChoiceOrSequence((XmlSchemaSequence) seqObject,pTabPage,pGroupBox,ElementNameSpace,ElementNSType);
								break;
								
							case "System.Xml.Schema.XmlSchemaChoice":
			        			XmlSchemaChoice EachChoice = (XmlSchemaChoice) seqObject;
								if (EachChoice == null)
								{
									return;
								}
					
								// A nested choice gets its own choice group box captioned Choice,
								// placed in the enclosing group box, else the tab page, else the
								// form.
								RENVAREXChoiceGroupBox loBox = new RENVAREXChoiceGroupBox(GuiCollection, this);
			     				loBox.Text = "Choice";

			     				if (pGroupBox == null)
			     				{
									// With no group box this adds to pTabPage, or at the root, where
									// there is no tab page, to the form itself.
									if (pTabPage == null)
									{
										GuiCollection.AddControl(loBox, XmlNodeType.Element, "",ElementNameSpace,ElementNSType);
									}
									else if (loBox != null)
									{
										pTabPage.AddControl(loBox, "",ElementNameSpace,ElementNSType);
									}
			     				}
			     				else
		     					{
									if (loBox != null)
									{
										pGroupBox.AddControl(loBox, XmlNodeType.Element, "",ElementNameSpace,ElementNSType, true);
									}
		     					}
			     				
								// Element items become entries of the choice box, under the same
								// recursion guard as above. A group reference is expanded into the
								// enclosing container, not into the choice box.
								foreach(object obj in EachChoice.Items)
								{
									if(obj is XmlSchemaElement)
									{
										if (((XmlSchemaElement) obj).Name != null)
										{
											if(string.Compare(((XmlSchemaElement) obj).Name, controlGroupValue) == 0)
											{
												loMessage = new StringBuilder();

												loMessage.Append("Skipping '");
												loMessage.Append(((XmlSchemaElement) obj).Name);
												loMessage.Append("' element due to recurrsion");

												MessageBox.Show(loMessage.ToString(), "XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Error);
											}
											else
											{										
												ProcessChoiceElement((XmlSchemaElement)obj,pTabPage,loBox);											
											}
										}
										else
										{
											ProcessChoiceElement((XmlSchemaElement)obj,pTabPage,loBox);											
										}

									}
									else if(obj is XmlSchemaGroupRef)
									{
										XmlSchemaGroupRef gref=(XmlSchemaGroupRef)obj;
										ProcessGroup(gref.Particle,pTabPage,pGroupBox,ElementNameSpace,ElementNSType);
									}
								}
								// Called after every entry has been added, so the box chooses its
								// default among all of them.
								loBox.SelectDefaultChoice();
								break;
						}	// End of switch
					}	// End of foreach	
				} //End if (sequence != null)
				else if (particle is XmlSchemaChoice)
				{	XmlSchemaChoice oChoice = (XmlSchemaChoice) particle;
				  if (oChoice == null)
					{
						return;
					}
				  
					// A top-level choice gets a choice box like a nested one. Only its element
					// items are used here; group references and nested particles inside it add
					// nothing.
					RENVAREXChoiceGroupBox loChoiceBox = new RENVAREXChoiceGroupBox(GuiCollection, this);
					loChoiceBox.Text = "Choice";
					// A top-level choice can go straight onto the form when there is neither a tab
					// page nor a group box.
					if ((pGroupBox == null) && (pTabPage == null))
					{
						if (loChoiceBox != null)
						{
							GuiCollection.AddControl(loChoiceBox, XmlNodeType.Element, "", ElementNameSpace,ElementNSType);
						}
					}
					else if ((pGroupBox == null) && (pTabPage != null))
					{
						if (loChoiceBox != null)
						{
							pTabPage.AddControl(loChoiceBox, "", ElementNameSpace,ElementNSType);
						}
					}
					else
					{
						if (loChoiceBox != null)
						{
							pGroupBox.AddControl(loChoiceBox, XmlNodeType.Element, "", ElementNameSpace,ElementNSType, true);
						}
					}
					foreach(object obj in oChoice.Items)
					{
						if(obj is XmlSchemaElement)
						{
							if (((XmlSchemaElement) obj).Name != null)
							{
								if(string.Compare(((XmlSchemaElement) obj).Name, controlGroupValue) == 0)
								{
									loMessage = new StringBuilder();

									loMessage.Append("Skipping '");
									loMessage.Append(((XmlSchemaElement) obj).Name);
									loMessage.Append("' element due to recurrsion");

									MessageBox.Show(loMessage.ToString(), "XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Error);
								}
								else
								{										
									ProcessChoiceElement((XmlSchemaElement)obj,pTabPage,loChoiceBox);											
								}
							}
							else
							{
								ProcessChoiceElement((XmlSchemaElement)obj,pTabPage,loChoiceBox);											
							}
						}
					}
					loChoiceBox.SelectDefaultChoice();
				}
				// A separate if rather than an else branch, but a particle is only one of the
				// three kinds, so at most one branch runs.
				if (particle is XmlSchemaAll)
				{
				  XmlSchemaAll AllInstance = (XmlSchemaAll) particle; 
				  if (AllInstance == null)
					{
						return;
					}
				  
		  		    foreach(object AllInstanceObject in AllInstance.Items)
					{
						// Items of an all group are dispatched like sequence items; nested
						// sequences and group references have no case here and add nothing.
						switch(AllInstanceObject.GetType().ToString())
						{
							case "System.Xml.Schema.XmlSchemaElement":
								XmlSchemaElement myelem = (XmlSchemaElement) AllInstanceObject;
								if (myelem.Name != null)
								{
									if(string.Compare(myelem.Name, controlGroupValue) == 0)
									{
										loMessage = new StringBuilder();

										loMessage.Append("Skipping '");
										loMessage.Append(myelem.Name);
										loMessage.Append("' element due to recurrsion");

										MessageBox.Show(loMessage.ToString(), "XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Error);
									}
									else
									{										
										ProcessElement(myelem,pTabPage,pGroupBox, "Child");
									}
								}
								else
								{										
									ProcessElement(myelem,pTabPage,pGroupBox, "Child");
								}
								break;
								
							case "System.Xml.Schema.XmlSchemaAny":
								ProcessAnyElement((XmlSchemaAny)AllInstanceObject,pTabPage,pGroupBox,"Child",ElementNameSpace,ElementNSType);
								break;

							case "System.Xml.Schema.XmlSchemaGroup":
								break;
						
							case "System.Xml.Schema.XmlSchemaChoice":
			        			XmlSchemaChoice EachChoice =(XmlSchemaChoice)AllInstanceObject;
								if (EachChoice == null)
								{
									return;
								}
					
								RENVAREXChoiceGroupBox loBox = new RENVAREXChoiceGroupBox(GuiCollection, this);
			     				loBox.Text = "Choice";

			     				// With no group box the choice box goes on pTabPage, which this
			     				// branch needs to be set.
			     				if (pGroupBox == null)
			     				{
									if (loBox != null)
									{
										pTabPage.AddControl(loBox, "",ElementNameSpace,ElementNSType);
									}
			     				}
			     				else
		     					{
									if (loBox != null)
									{
										pGroupBox.AddControl(loBox, XmlNodeType.Element, "",ElementNameSpace,ElementNSType, true);
									}
		     					}
			     				
								foreach(object EachChoiceItem in EachChoice.Items)
								{
									if(EachChoiceItem is XmlSchemaElement)
									{
										if (((XmlSchemaElement) EachChoiceItem).Name != null)
										{
											if(string.Compare(((XmlSchemaElement) EachChoiceItem).Name, controlGroupValue) == 0)
											{
												loMessage = new StringBuilder();

												loMessage.Append("Skipping '");
												loMessage.Append(((XmlSchemaElement) EachChoiceItem).Name);
												loMessage.Append("' element due to recurrsion");

												MessageBox.Show(loMessage.ToString(), "XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Error);
											}
											else
											{										
												ProcessChoiceElement((XmlSchemaElement)EachChoiceItem,pTabPage,loBox);											
											}
										}
										else
										{
											ProcessChoiceElement((XmlSchemaElement)EachChoiceItem,pTabPage,loBox);											
										}
									}
									else if(EachChoiceItem is XmlSchemaGroupRef)
									{
										XmlSchemaGroupRef gref=(XmlSchemaGroupRef)EachChoiceItem;
										ProcessGroup(gref.Particle,pTabPage,pGroupBox,ElementNameSpace,ElementNSType);
									}
								}
								loBox.SelectDefaultChoice();
								break;
						}	// End of switch
					}	// End of foreach
			
				} //End if (AllInstance != null)
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Process all element
		/// </summary>
		/// <param name="particle">The particle.</param>
		/// <param name="pTabPage">The tab page.</param>
		/// <param name="pGroupBox">The group box.</param>
		/// <param name="ElementNameSpace">The element namespace.</param>
		/// <param name="ElementNSType">Element NS type.</param>
		private void ProcessAllElement(XmlSchemaParticle particle,RENVAREXTabPage pTabPage,RENVAREXGroupBox pGroupBox, string ElementNameSpace,NAMESPACE_TYPE ElementNSType)
		{
			try
			{
				// Handles all and choice particles with the same placement rules and recursion
				// guard as ProcessChoiceOrSequence; a sequence particle adds nothing here.
				string controlGroupValue="";
				StringBuilder loMessage= null;

				if (pGroupBox != null)
				{
					controlGroupValue=pGroupBox.Text;
				}
				else if ( pTabPage != null)
				{
					controlGroupValue=pTabPage.Text;
				}

				if (particle is XmlSchemaAll)
				{
					XmlSchemaAll oSchemaAll = (XmlSchemaAll) particle; 
					if (oSchemaAll == null)
					{
						return;
					}
				  
		  		    foreach(object oSchemaAllItem in oSchemaAll.Items)
					{
						switch(oSchemaAllItem.GetType().ToString())
						{
							case "System.Xml.Schema.XmlSchemaElement":
								XmlSchemaElement  loELement = (XmlSchemaElement) oSchemaAllItem;

								if (loELement.Name != null)
								{
									if(string.Compare(loELement.Name, controlGroupValue) == 0)
									{
										loMessage = new StringBuilder();

										loMessage.Append("Skipping '");
										loMessage.Append(loELement.Name);
										loMessage.Append("' element due to recurrsion");

										MessageBox.Show(loMessage.ToString(), "XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Error);
									}
									else
									{										
										ProcessElement(loELement,pTabPage,pGroupBox, "Child");
									}
								}
								else
								{										
									ProcessElement(loELement,pTabPage,pGroupBox, "Child");
								}
								break;
								
							case "System.Xml.Schema.XmlSchemaAny":
								ProcessAnyElement((XmlSchemaAny)oSchemaAllItem,pTabPage,pGroupBox,"Child",ElementNameSpace,ElementNSType);
								break;

							case "System.Xml.Schema.XmlSchemaGroup":
								break;

							case "System.Xml.Schema.XmlSchemaChoice":
			        			XmlSchemaChoice oSchemaChoice = (XmlSchemaChoice) oSchemaAllItem; 
								if (oSchemaChoice == null)
								{
									return;
								}
					
								RENVAREXChoiceGroupBox loBox = new RENVAREXChoiceGroupBox(GuiCollection, this);
			     				loBox.Text = "Choice";

			     				if (pGroupBox == null)
			     				{
									if (loBox != null)
									{
										pTabPage.AddControl(loBox, "", ElementNameSpace, ElementNSType);
									}
			     				}
			     				else
		     					{
									if (loBox != null)
									{
										pGroupBox.AddControl(loBox, XmlNodeType.Element, "", ElementNameSpace,ElementNSType, true);
									}
		     					}
			     				
								foreach(object EachSchemaChoiceItem in oSchemaChoice.Items)
								{
									if(EachSchemaChoiceItem is XmlSchemaElement)
									{
										if (((XmlSchemaElement) EachSchemaChoiceItem).Name != null)
										{
											if(string.Compare(((XmlSchemaElement) EachSchemaChoiceItem).Name, controlGroupValue) == 0)
											{
												loMessage = new StringBuilder();

												loMessage.Append("Skipping '");
												loMessage.Append(((XmlSchemaElement) EachSchemaChoiceItem).Name);
												loMessage.Append("' element due to recurrsion");

												MessageBox.Show(loMessage.ToString(), "XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Error);
											}
											else
											{										
												ProcessChoiceElement((XmlSchemaElement)EachSchemaChoiceItem,pTabPage,loBox);											
											}
										}
										else
										{
											ProcessChoiceElement((XmlSchemaElement)EachSchemaChoiceItem,pTabPage,loBox);											
										}
									}
									else if(EachSchemaChoiceItem is XmlSchemaGroupRef)
									{
										XmlSchemaGroupRef gref=(XmlSchemaGroupRef)EachSchemaChoiceItem;
										ProcessGroup(gref.Particle,pTabPage,pGroupBox,ElementNameSpace,ElementNSType);
									}
								}
								loBox.SelectDefaultChoice();
								break;
						}	// End of switch
					}	// End of foreach
			
				} //End if all instances
				else if (particle is XmlSchemaChoice)
				{	
					XmlSchemaChoice oSchemaChoice = (XmlSchemaChoice) particle;
					if (oSchemaChoice == null)
					{
						return;
					}
				  
					RENVAREXChoiceGroupBox loChoiceBox = new RENVAREXChoiceGroupBox(GuiCollection, this);
					loChoiceBox.Text = "Choice";
					if ((pGroupBox == null) && (pTabPage == null))
					{
						if (loChoiceBox != null)
						{
							GuiCollection.AddControl(loChoiceBox, XmlNodeType.Element, "", ElementNameSpace, ElementNSType);
						}
					}
					else if ((pGroupBox == null) && (pTabPage != null))
					{
						if (loChoiceBox != null)
						{
							pTabPage.AddControl(loChoiceBox, "", ElementNameSpace, ElementNSType);
						}
					}
					else
					{
						if (loChoiceBox != null)
						{
							pGroupBox.AddControl(loChoiceBox, XmlNodeType.Element, "", ElementNameSpace, ElementNSType, true);
						}
					}
					foreach(object oConItem in oSchemaChoice.Items)
					{
						if(oConItem is XmlSchemaElement)
						{
							if (((XmlSchemaElement) oConItem).Name != null)
							{
								if(string.Compare(((XmlSchemaElement) oConItem).Name, controlGroupValue) == 0)
								{
									loMessage = new StringBuilder();

									loMessage.Append("Skipping '");
									loMessage.Append(((XmlSchemaElement) oConItem).Name);
									loMessage.Append("' element due to recurrsion");

									MessageBox.Show(loMessage.ToString(), "XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Error);
								}
								else
								{										
									ProcessChoiceElement((XmlSchemaElement)oConItem,pTabPage,loChoiceBox);											
								}
							}
							else
							{
								ProcessChoiceElement((XmlSchemaElement)oConItem,pTabPage,loChoiceBox);											
							}
						}
					}
					loChoiceBox.SelectDefaultChoice();
				}
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Process the element.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="pTabPage">The tab page.</param>
		/// <param name="pGroupBox">The group box.</param>
		/// <param name="Identity">The Identity.</param>
		private void ProcessElement(XmlSchemaElement element,RENVAREXTabPage pTabPage, RENVAREXGroupBox pGroupBox, string Identity)
		{
			try
			{
				// Turns one element declaration into controls: a complex element becomes a named
				// group box, at top level inside a tab page, filled recursively; a derived simple
				// type goes to ProcessSimpleType; a built-in type gets a label plus a date picker,
				// boolean control or typed text box. The names built here, parent name,
				// underscore, element name, are what ScanGuiCollection and its helpers match
				// against.
				string controlName = element.Name;
				string controlAnnotation = "";

				RENVAREXTabPage loTabPage = null;
				RENVAREXGroupBox loGroupBox = null;
				StringBuilder loObjectName=null;

				// For a reference, the control is named after the referenced global element.
				if (element.RefName.Name.Length != 0)
				{
					controlName = element.RefName.Name;
				}
					
				// An element with no namespace or in the schema's target namespace counts as
				// SAME_NAMESPACE; one from any other namespace, such as an imported schema's, is
				// DIFFERENT_NAMESPACE. The same three-way test recurs in the other Process
				// methods.
				XmlQualifiedName QN=element.QualifiedName;
				string elementNamespace=QN.Namespace;
				NAMESPACE_TYPE elementNSType=NAMESPACE_TYPE.SAME_NAMESPACE;
				
				if (elementNamespace.Length==0)
				{
					elementNSType=NAMESPACE_TYPE.SAME_NAMESPACE;	
				}
				else if (elementNamespace==mSchema.TargetNamespace)
				{
					elementNSType=NAMESPACE_TYPE.SAME_NAMESPACE;
				}
				else
				{
					elementNSType=NAMESPACE_TYPE.DIFFERENT_NAMESPACE;
				}


				XmlSchemaAnnotation annotation = element.Annotation;
				
				if(annotation != null)
				{
					// Appinfo is passed over, and markup in the documentation gives its text.
					foreach (XmlSchemaDocumentation oDoc in annotation.Items.OfType<XmlSchemaDocumentation>()) 
					{
						// Text of every documentation entry is joined with no separator; the
						// result becomes the tooltip text of the group box or text box.
						XmlNode[] oDocMarkup = oDoc.Markup;
						foreach (XmlNode oNode in oDocMarkup)
						{
							controlAnnotation = controlAnnotation + oNode.InnerText;
						}
					}
				}
				
				// ElementType is the compiled type: an XmlSchemaComplexType, an
				// XmlSchemaSimpleType for derived simple types, or an XmlSchemaDatatype for
				// built-in ones. When compilation set no type it is null, and nothing is added.
				object elemType = element.ElementType;
				if (elemType != null)
				{
					if(elemType is XmlSchemaComplexType)
					{
						mCurrentComplexTypeName = controlName;
						// For the root, the form gets its root entry and title, the main tab
						// control is named after the element, and the content is processed with
						// the containers passed in, both null from PreProcessAllElements, so the
						// root's own fields land on the form itself.
						if (String.Compare(Identity, "Parent") == 0)
						{
							GuiCollection.AddRootAndTitle(controlName,elementNamespace,elementNSType);
							this.pTabControl.Name = controlName;
							pTabControl.mToolTipText = controlAnnotation;
							ProcessComplexType((XmlSchemaComplexType)element.ElementType,pTabPage,pGroupBox,elementNamespace,elementNSType );
						}
						else
						{
							// A child complex element always gets a new group box and tab page;
							// the tab page is used only when there is no enclosing group box.
							loGroupBox = new RENVAREXGroupBox(GuiCollection,this);
							loGroupBox.mToolTipText = controlAnnotation;
							loTabPage = new RENVAREXTabPage(GuiCollection, this);
							
							// Names chain down the tree. Example: with root Order and top-level
							// child Customer, both tab page and group box are named
							// Order_Customer; an Address inside that box becomes
							// Order_Customer_Address.
							if (pGroupBox == null)
							{
								loObjectName=new StringBuilder();
								loObjectName.Append(this.pTabControl.Name);
								loObjectName.Append("_");
								loObjectName.Append(controlName);

								loTabPage.Name = loObjectName.ToString();
								loGroupBox.Name = loObjectName.ToString();
							}
							else
							{
								loObjectName=new StringBuilder();
								loObjectName.Append(pGroupBox.Name);
								loObjectName.Append("_");
								loObjectName.Append(controlName);
								loGroupBox.Name = loObjectName.ToString();
							}

							loGroupBox.Text = controlName;
							// A top-level child becomes a tab of the main tab control holding its
							// group box; a nested child goes straight into the enclosing group
							// box.
							if (pGroupBox == null)
							{
								loTabPage.Text = controlName;
								if (loGroupBox != null)
								{
									loTabPage.AddControl(loGroupBox,
										controlName, elementNamespace,elementNSType);
								}
								
								this.pTabControl.AddControl(loTabPage);
							}
							else
							{        
								if (loGroupBox != null)
								{
									pGroupBox.AddControl(loGroupBox, XmlNodeType.Element,
										controlName,elementNamespace,elementNSType, true);
								}								
							}
							// For a simple-content extension, ProcessXmlSchemaType first adds the
							// value field, so it comes before the attributes that
							// ProcessComplexType adds next.
							if (pGroupBox == null)
							{
								if(element.SchemaType is XmlSchemaType) 
								{
									ProcessXmlSchemaType(element,element.SchemaType,loTabPage,loGroupBox,elementNamespace,elementNSType);
								}
								ProcessComplexType((XmlSchemaComplexType)element.ElementType,loTabPage,loGroupBox,elementNamespace,elementNSType);
							}
							else
							{
								if(element.SchemaType is XmlSchemaType) 
								{
									ProcessXmlSchemaType(element,
										element.SchemaType,pTabPage,loGroupBox,elementNamespace,elementNSType);
								}
								ProcessComplexType((XmlSchemaComplexType)element.ElementType,pTabPage,loGroupBox,elementNamespace,elementNSType);
							}
							// An element that produced no controls leaves nothing behind: its
							// empty group box is removed, and at top level an empty tab page too.
							// Example: a complex element with no attributes and an empty sequence
							// gets no tab.
							if (pGroupBox == null)
							{
								if (loGroupBox != null)
								{
									if (loGroupBox.Controls.Count <= 0)
									{
										loTabPage.RemoveControl(loGroupBox);
										if (loTabPage.Controls.Count <= 0)
										{
											this.pTabControl.RemoveControl(loTabPage);
										}
									}
								}
							}
							else
							{
								if (loGroupBox != null)
								{
									if (loGroupBox.Controls.Count <= 0)
									{
										pGroupBox.RemoveControl(loGroupBox);
									}
								}
							}

							RENVAREXControlBox pControlBox=null;
							if (loGroupBox != null)
							{
								if (loGroupBox.Controls.Count > 0)
								{
									// Check for MaxOccurs and display Control Box
									string MaxOccurs = element.MaxOccursString;
									// A repeatable element gets a RENVAREXControlBox as the last
									// control of its group box. With no maxOccurs attribute the
									// string is null, and 1 or 0 give no box. Example: maxOccurs 5
									// gives a box with mMaxOccursValue 5; unbounded, in any case,
									// gives a box whose mMaxOccursValue is left unset.
									if ((MaxOccurs != null) && (MaxOccurs != "1") && (MaxOccurs != "0"))
									{
										pControlBox = new RENVAREXControlBox(this, GuiCollection, loGroupBox);
										if (MaxOccurs.ToUpper() != "UNBOUNDED")
										{
											pControlBox.mMaxOccursValue = Convert.ToInt32(MaxOccurs);
										}
										loGroupBox.AddControl(pControlBox, XmlNodeType.Element, controlName,elementNamespace,elementNSType, true);
									}
								}
							}
						}
					} //end if
					else if(elemType is XmlSchemaSimpleType)
					{
						// A derived simple-type element is passed on as not required and with no
						// default.
						ProcessSimpleType((XmlSchemaSimpleType)element.ElementType,pTabPage,pGroupBox,controlName,XmlNodeType.Element,false, "",elementNamespace,elementNSType);
					}
					else if(elemType is XmlSchemaDatatype)
					{
						// A built-in type gets a right-aligned label 130 wide and 25 high, then an
						// input chosen by the upper-cased CLR value type name: DATETIME, BOOLEAN,
						// or any other name, such as INT32 or STRING, which becomes a text box
						// typed by that name.
						RENVAREXLabelBox loLabel = new RENVAREXLabelBox(this);
						loTabPage = new RENVAREXTabPage(GuiCollection, this);

						// Labels of referenced elements use ReferenceColor.
						if (element.RefName.Name.Length != 0)
						{
							loLabel.ForeColor = this.ReferenceColor;
						}

						loLabel.Height = 25;	 
						loLabel.Width = 130;
						loLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
						loLabel.SendToBack();
						loLabel.Text = controlName;

						// Only two placements are used: on the form when there is neither tab page
						// nor group box, and in the group box when both are set. With just one of
						// the two set, the label is built but added nowhere; the inputs below
						// follow the same rule, except the radio-button pair, which checks only
						// the group box.
						if ((pGroupBox == null) && (pTabPage == null))
						{
							GuiCollection.AddControl(loLabel, XmlNodeType.Element, controlName,elementNamespace,elementNSType);
						}
						else
							if ((pGroupBox != null) && (pTabPage !=null))
						{
							pGroupBox.AddControl(loLabel,XmlNodeType.Element,controlName,elementNamespace,elementNSType, true);
						}
						XmlSchemaDatatype Dtype=(XmlSchemaDatatype)elemType;
						string DatatypeValue=Dtype.ValueType.Name;
						DatatypeValue=DatatypeValue.ToUpper();

						switch(DatatypeValue)
						{
							case "DATETIME":
																
								RENVAREXDateTime loDateTime = new RENVAREXDateTime(this, GuiCollection);
							
								if ((pGroupBox == null) && (pTabPage == null))
								{
									GuiCollection.AddControl(loDateTime, XmlNodeType.Element, controlName,elementNamespace,elementNSType);
								}
								else if ((pGroupBox != null) && (pTabPage !=null))
								{
									// Set the Name Property to the Control
									loObjectName=new StringBuilder();
									loObjectName.Append(pGroupBox.Name);
									loObjectName.Append("_");
									loObjectName.Append(controlName);

									loDateTime.Name =loObjectName.ToString();

									//End ...
									pGroupBox.AddControl(loDateTime, XmlNodeType.Element, controlName,elementNamespace,elementNSType, true);
								}	
								break;

							case "BOOLEAN":

								// Both variables are declared, but only one control is built,
								// chosen by BooleanTypeCombo.
								RENVAREXComboBox loComboBox = null;
								RENVAREXBooleanType loRadioButton = null;

								if (BooleanTypeCombo == true)
								{
									loComboBox = new RENVAREXComboBox(this, GuiCollection);
									// Example: with BooleanTRUEFALSE false and DefaultBooleanValue
									// true, the combo holds Yes and No and starts on Yes.
									loComboBox.DropDownWidth = loComboBox.Width;
									if (BooleanTRUEFALSE == true)
									{
										loComboBox.Items.Add("True");
										loComboBox.Items.Add("False");
									}
									else
									{
										loComboBox.Items.Add("Yes");
										loComboBox.Items.Add("No");
									}
									if (DefaultBooleanValue == true)
									{
										if (BooleanTRUEFALSE == true)
										{
											loComboBox.Text = "True";
										}
										else
										{
											loComboBox.Text = "Yes";
										}
									}
									else
									{
										if (BooleanTRUEFALSE == true)
										{
											loComboBox.Text = "False";
										}
										else
										{
											loComboBox.Text = "No";
										}
									}

									if ((pGroupBox == null) && (pTabPage == null))
									{
										GuiCollection.AddControl(loComboBox, XmlNodeType.Element, controlName,elementNamespace,elementNSType);
									}
									else
										if ((pGroupBox != null) && (pTabPage !=null))
									{
										// Set the Name Property to the Control
										loObjectName=new StringBuilder();
										loObjectName.Append(pGroupBox.Name);
										loObjectName.Append("_");
										loObjectName.Append(controlName);

										loComboBox.Name =loObjectName.ToString();

										//End ...
										pGroupBox.AddControl(loComboBox, XmlNodeType.Element, controlName,elementNamespace,elementNSType, true);
									}
								}
								else
								{
									loRadioButton = new RENVAREXBooleanType(this, GuiCollection);
									if (BooleanTRUEFALSE == true)
									{
										loRadioButton.rbYes.Text = "True";
										loRadioButton.rbNo.Text = "False";
									}
									else
									{
										loRadioButton.rbYes.Text = "Yes";
										loRadioButton.rbNo.Text = "No";
									}
									if (DefaultBooleanValue == true)
									{
										loRadioButton.rbYes.Checked = true;
									}
									else
									{
										loRadioButton.rbNo.Checked = true;
									}
									if (pGroupBox == null)
									{
										GuiCollection.AddControl(loRadioButton, XmlNodeType.Element, controlName,elementNamespace,elementNSType);
									}
									else
									{
										// Set the Name Property to the Control
										loObjectName=new StringBuilder();
										loObjectName.Append(pGroupBox.Name);
										loObjectName.Append("_");
										loObjectName.Append(controlName);
										loRadioButton.Name =loObjectName.ToString();
										//End ...

										pGroupBox.AddControl(loRadioButton, XmlNodeType.Element, controlName,elementNamespace,elementNSType, true);
									}
								}
								break;

							default:
		 						
								// At the root the text box is named form name, underscore, element
								// name; inside a group box, group box name, underscore, element
								// name.
								RENVAREXTextBox aObject = new RENVAREXTextBox(this, GuiCollection, DatatypeValue);

								if ((pGroupBox == null) && (pTabPage == null))
								{
									// Set the Name Property to the Control
									loObjectName=new StringBuilder();
									loObjectName.Append(GuiCollection.Name);
									loObjectName.Append("_");
									loObjectName.Append(controlName);
									aObject.Name = loObjectName.ToString();
									//End ...
									GuiCollection.AddControl(aObject, XmlNodeType.Element, controlName,elementNamespace,elementNSType);
								}
								else
									if ((pGroupBox != null) && (pTabPage !=null))
								{
									// Set the Name Property to the Control
								    loObjectName=new StringBuilder();
									loObjectName.Append(pGroupBox.Name);
									loObjectName.Append("_");
									loObjectName.Append(controlName);
									aObject.Name = loObjectName.ToString();
									//End ...								
									pGroupBox.AddControl(aObject, XmlNodeType.Element, controlName,elementNamespace,elementNSType, true);
								}

								// Among the built-in inputs built here, only text boxes get the
								// annotation as a tooltip.
								if( controlAnnotation.Length != 0)
								{
									GuiCollection.GUIToolTip.SetToolTip(aObject, controlAnnotation);
									aObject.mToolTipText = controlAnnotation;
								}
								break;
						}	// End of switch
					} // End if
				} // End if (elemType != null)
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}
        
		/// <summary>
		/// Process choice element
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="pTabPage">The tab page.</param>
		/// <param name="pGroupBox">The ComplexChoice group box.</param>
		private void ProcessChoiceElement(XmlSchemaElement element,RENVAREXTabPage pTabPage, RENVAREXChoiceGroupBox pGroupBox)
		{
			try
			{
				// Builds one entry of a choice group box. It follows ProcessElement's naming and
				// control choice, but a complex element is refused with a runtime error, and a
				// group box alone is enough for placement, with no tab page needed.
				string controlName = element.Name;
				string controlAnnotation = "";

				StringBuilder loObjectName=null;

				if (element.RefName.Name.Length != 0)
				{
					controlName = element.RefName.Name;
				}
				// Get the namespace
				// Used by element /////////////////////////////
				
				XmlQualifiedName QN=element.QualifiedName;
				string elementNamespace=QN.Namespace;
				NAMESPACE_TYPE elementNSType=NAMESPACE_TYPE.SAME_NAMESPACE;
				
				if (elementNamespace.Length==0)
				{
					elementNSType=NAMESPACE_TYPE.SAME_NAMESPACE;	
				}
				else if (elementNamespace==mSchema.TargetNamespace)
				{
					elementNSType=NAMESPACE_TYPE.SAME_NAMESPACE;
				}
				else
				{
					elementNSType=NAMESPACE_TYPE.DIFFERENT_NAMESPACE;
				}
				////////////////////////////////////////////////
				object elemType;
				XmlSchemaAnnotation annotation = element.Annotation;
				
				if(annotation != null)
				{
					foreach (XmlSchemaDocumentation oDoc in annotation.Items.OfType<XmlSchemaDocumentation>()) 
					{
						XmlNode[] oDocMarkup = oDoc.Markup;
						foreach (XmlNode oNode in oDocMarkup)
						{
							controlAnnotation = controlAnnotation + oNode.InnerText;
						}
					}
				}
				
				elemType = element.ElementType;

				if (elemType != null)
				{
					// A derived simple type goes to ProcessChoiceSimpleType; the tests that follow
					// do not match it, so nothing else is added.
					if(elemType is XmlSchemaSimpleType)
					{
						ProcessChoiceSimpleType((XmlSchemaSimpleType)element.ElementType,pTabPage,pGroupBox,controlName,XmlNodeType.Element,false,"",elementNamespace,elementNSType);
					}

					if(elemType is XmlSchemaComplexType)
					{
						// Complex elements cannot be choice entries; the recorded message names
						// the skipped element.
						setRunTimeErrorInfo("Cannot process Complex Type inside choice element. Element '" + controlName + "' is skipped");
					}
					else if(elemType is XmlSchemaDatatype)
					{
						RENVAREXLabelBox loLabel = new RENVAREXLabelBox(this);
						RENVAREXTabPage	loTabPage = new RENVAREXTabPage(GuiCollection, this);

						if (element.RefName.Name.Length != 0)
						{
							loLabel.ForeColor = this.ReferenceColor;
						}

						loLabel.Height = 25;	 
						loLabel.Width = 130;
						loLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
						loLabel.SendToBack();
						loLabel.Text = controlName;
						
						if ((pGroupBox == null) && (pTabPage == null))
						{
							GuiCollection.AddControl(loLabel, XmlNodeType.Element, controlName,elementNamespace,elementNSType);
						}
						else
							if (pGroupBox != null)
						{
							pGroupBox.AddControl(loLabel,XmlNodeType.Element,controlName,elementNamespace,elementNSType, true);
						}
						
						XmlSchemaDatatype Dtype=(XmlSchemaDatatype)elemType;
						string DatatypeValue=Dtype.ValueType.Name;
						DatatypeValue=DatatypeValue.ToUpper();
											
						switch(DatatypeValue)
						{
							case "DATETIME":
																
								RENVAREXDateTime loDateTime = new RENVAREXDateTime(this, GuiCollection);
							
								if ((pGroupBox == null) && (pTabPage == null))
								{
									GuiCollection.AddControl(loDateTime, XmlNodeType.Element, controlName,elementNamespace,elementNSType);
								}
								else if (pGroupBox != null)
								{
									// Set the Name Property to the Control
									loObjectName=new StringBuilder();
									loObjectName.Append(pGroupBox.Name);
									loObjectName.Append("_");
									loObjectName.Append(controlName);

									loDateTime.Name =loObjectName.ToString();

									//End ...
									pGroupBox.AddControl(loDateTime, XmlNodeType.Element, controlName,elementNamespace,elementNSType, true);
								}	
								break;

							case "BOOLEAN":

								RENVAREXComboBox loComboBox = null;
								RENVAREXBooleanType loRadioButton = null;

								if (BooleanTypeCombo == true)
								{
									loComboBox = new RENVAREXComboBox(this, GuiCollection);
									loComboBox.DropDownWidth = loComboBox.Width;
									if (BooleanTRUEFALSE == true)
									{
										loComboBox.Items.Add("True");
										loComboBox.Items.Add("False");
									}
									else
									{
										loComboBox.Items.Add("Yes");
										loComboBox.Items.Add("No");
									}
									if (DefaultBooleanValue == true)
									{
										if (BooleanTRUEFALSE == true)
										{
											loComboBox.Text = "True";
										}
										else
										{
											loComboBox.Text = "Yes";
										}
									}
									else
									{
										if (BooleanTRUEFALSE == true)
										{
											loComboBox.Text = "False";
										}
										else
										{
											loComboBox.Text = "No";
										}
									}
									if ((pGroupBox == null) && (pTabPage == null))
									{
										GuiCollection.AddControl(loComboBox, XmlNodeType.Element, controlName,elementNamespace,elementNSType);
									}
									else
										if (pGroupBox != null)
									{
										// Set the Name Property to the Control
										loObjectName=new StringBuilder();
										loObjectName.Append(pGroupBox.Name);
										loObjectName.Append("_");
										loObjectName.Append(controlName);

										loComboBox.Name =loObjectName.ToString();

										//End ...
										pGroupBox.AddControl(loComboBox, XmlNodeType.Element, controlName,elementNamespace,elementNSType, true);
									}
								}
								else
								{
									loRadioButton = new RENVAREXBooleanType(this, GuiCollection);
									if (BooleanTRUEFALSE == true)
									{
										loRadioButton.rbYes.Text = "True";
										loRadioButton.rbNo.Text = "False";
									}
									else
									{
										loRadioButton.rbYes.Text = "Yes";
										loRadioButton.rbNo.Text = "No";
									}
									if (DefaultBooleanValue == true)
									{
										loRadioButton.rbYes.Checked = true;
									}
									else
									{
										loRadioButton.rbNo.Checked = true;
									}
									if (pGroupBox == null)
									{
										GuiCollection.AddControl(loRadioButton, XmlNodeType.Element, controlName,elementNamespace,elementNSType);
									}
									else
									{
										// Set the Name Property to the Control
										loObjectName=new StringBuilder();
										loObjectName.Append(pGroupBox.Name);
										loObjectName.Append("_");
										loObjectName.Append(controlName);
										loRadioButton.Name =loObjectName.ToString();
										//End ...

										pGroupBox.AddControl(loRadioButton, XmlNodeType.Element, controlName,elementNamespace,elementNSType, true);
									}
								}
								break;

							default:

								// In the default case a repeatable element becomes a
								// RENVAREXComplexChoice instead of a text box, and the method
								// returns at once, so no tooltip is set. Example: maxOccurs 3
								// gives OccurValue 3 and a complex choice; maxOccurs 1 gives a
								// plain text box; unbounded skips the number conversion and also
								// gives a complex choice.
								if (element.MaxOccursString != null)
								{
									int OccurValue = 1;
									if( String.Compare(element.MaxOccursString.ToLower(),"unbounded") != 0)
									{
										// MaxOccurs is a decimal; this conversion is reached only
										// for values other than unbounded.
										OccurValue=Convert.ToInt32(element.MaxOccurs);
									}
									if ((OccurValue > 1) || (String.Compare(element.MaxOccursString.ToLower(),"unbounded") == 0))
									{
										RENVAREXComplexChoice loComplexChoice;
										loComplexChoice = new RENVAREXComplexChoice(this, GuiCollection);
										if ((pGroupBox == null) && (pTabPage == null))
										{
											// Set the Name Property to the Control
											loObjectName=new StringBuilder();
											loObjectName.Append(GuiCollection.Name);
											loObjectName.Append("_");
											loObjectName.Append(controlName);
											loComplexChoice.Name =loObjectName.ToString();
											//End ...
											GuiCollection.AddControl(loComplexChoice, XmlNodeType.Element, controlName,elementNamespace,elementNSType);
										}
										else
											if (pGroupBox != null)
										{
											// Set the Name Property to the Control
											loObjectName=new StringBuilder();
											loObjectName.Append(pGroupBox.Name);
											loObjectName.Append("_");
											loObjectName.Append(controlName);
											loComplexChoice.Name =loObjectName.ToString();
											//End ...
											pGroupBox.AddControl(loComplexChoice, XmlNodeType.Element, controlName,elementNamespace,elementNSType, true);
										}

										return;
									}
								}
		 						
		 						RENVAREXTextBox aObject = new RENVAREXTextBox(this, GuiCollection, DatatypeValue);

								if ((pGroupBox == null) && (pTabPage == null))
								{
									// Set the Name Property to the Control
									loObjectName=new StringBuilder();
									loObjectName.Append(GuiCollection.Name);
									loObjectName.Append("_");
									loObjectName.Append(controlName);
									aObject.Name = loObjectName.ToString();
									//End ...
									GuiCollection.AddControl(aObject, XmlNodeType.Element, controlName,elementNamespace,elementNSType);
								}
								else
									if (pGroupBox != null)
								{
									// Set the Name Property to the Control
									loObjectName=new StringBuilder();
									loObjectName.Append(pGroupBox.Name);
									loObjectName.Append("_");
									loObjectName.Append(controlName);
									aObject.Name = loObjectName.ToString();
									//End ...
									pGroupBox.AddControl(aObject, XmlNodeType.Element, controlName,elementNamespace,elementNSType, true);
								}
								
								if (controlAnnotation.Length != 0)
								{
									GuiCollection.GUIToolTip.SetToolTip(aObject, controlAnnotation);
									aObject.mToolTipText = controlAnnotation;
								}
								break;
						}	// End of switch
					} // End if
				} // End if (elemType != null)
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Process Any element
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="pTabPage">The tab page.</param>
		/// <param name="pGroupBox">The group box.</param>
		/// <param name="Identity">The Identity.</param>
		/// <param name="ElementNameSpace">The element namespace.</param>
		/// <param name="ElementNSType">Element NS type.</param>
		private void ProcessAnyElement(XmlSchemaAny element, RENVAREXTabPage pTabPage, RENVAREXGroupBox pGroupBox, string Identity, string ElementNameSpace,NAMESPACE_TYPE ElementNSType)
		{
			// A wildcard becomes an NBGxhtmlTextBox bound to the wildcard's namespace string. The
			// namespace type is worked out from that string, where a value such as ##any counts as
			// DIFFERENT_NAMESPACE because it never equals the target namespace; it is used only
			// for the tab page placement, while the group box and form placements pass on the
			// caller's namespace.
			try
			{
				// A wildcard with an empty or no namespace string gets no control.
				if (element.Namespace != null && element.Namespace.Length != 0)
				{
					NBGxhtmlTextBox loxhtmlTextBox = new NBGxhtmlTextBox(this, GuiCollection);
					loxhtmlTextBox.NameSpace = element.Namespace;

					string thisNamespace = element.Namespace;
					NAMESPACE_TYPE thisnsType = NAMESPACE_TYPE.SAME_NAMESPACE;
				
					if (thisNamespace.Length==0)
					{
						thisnsType=NAMESPACE_TYPE.SAME_NAMESPACE;	
					}
					else if (thisNamespace==mSchema.TargetNamespace)
					{
						thisnsType=NAMESPACE_TYPE.SAME_NAMESPACE;
					}
					else
					{
						thisnsType=NAMESPACE_TYPE.DIFFERENT_NAMESPACE;
					}
            
				
					if (pGroupBox != null)
					{
						// The XHTML box takes its container's Name unchanged, with no element
						// suffix.
						loxhtmlTextBox.Name = pGroupBox.Name;
						pGroupBox.AddControl(loxhtmlTextBox, XmlNodeType.Element, "", ElementNameSpace,ElementNSType, true);	
					}
					else if (pGroupBox == null)
					{
						if (pTabPage != null)
						{
							loxhtmlTextBox.Name = pTabPage.Name;
							pTabPage.AddControl(loxhtmlTextBox, "", thisNamespace,thisnsType);
						}
						else
						{
							loxhtmlTextBox.Name = GuiCollection.Name;
							GuiCollection.AddControl(loxhtmlTextBox, XmlNodeType.Element, "", ElementNameSpace,ElementNSType);
						}
					}
				}//namespace not = empty
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Process reference
		/// </summary>
		/// <param name="element">The element.</param>
		private void ProcessReference(XmlSchemaElement element)
		{
			try
			{
				if (element.MinOccurs != 1)
				{
					element.MinOccurs.ToString();
				}
				if (element.MaxOccurs != -1)
				{
					string loMaxOccurs = element.MaxOccursString;
				}
				else
				{
					 element.MaxOccurs.ToString();
				}
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Process attribute
		/// </summary>
		/// <param name="oAttribute">The attribute.</param>
		/// <param name="pTabPage">The tab page.</param>
		/// <param name="pGroupBox">The group box.</param>
		/// <param name="ElementNameSpace">The element namespace.</param>
		private void ProcessAttribute(XmlSchemaAttribute oAttribute, RENVAREXTabPage pTabPage,RENVAREXGroupBox pGroupBox, string ElementNameSpace,NAMESPACE_TYPE ElementNSType)
		{
			try
			{
				// Builds the label and input for one attribute declared on a complex type. Derived
				// simple types go to ProcessSimpleType with the default value; built-in types are
				// handled here with the same control choice as elements, plus default, fixed and
				// required handling. With no group box the controls go on the form.
				string controlName = oAttribute.Name;
				if (oAttribute.RefName.Name.Length != 0)
				{
					controlName = oAttribute.RefName.Name;
				}

				string controlDefault = "";
				string controlFixed = "";

				StringBuilder loObjectName=null;

				// Either value is null when the schema does not set it; the checks below test for
				// both null and empty.
				controlDefault = oAttribute.DefaultValue;
				controlFixed = oAttribute.FixedValue;
				bool bRequired = false;

				if (oAttribute.Use == XmlSchemaUse.Required)
				{
					bRequired = true;
				}

				if (oAttribute.AttributeType is XmlSchemaSimpleType)
				{
					// Only the default value is passed on this path, not the fixed value.
					ProcessSimpleType((XmlSchemaSimpleType)oAttribute.AttributeType,pTabPage,pGroupBox,controlName,XmlNodeType.Attribute,bRequired, controlDefault, ElementNameSpace, ElementNSType);
				}
				else	if (oAttribute.AttributeType is XmlSchemaDatatype)
				{
					RENVAREXLabelBox loLabel = new RENVAREXLabelBox(this);
					loLabel.Text = controlName;
					// A required attribute is marked with a leading ** and a bold font. Example:
					// id becomes ** id.
					if (bRequired == true)
					{
						loObjectName=new StringBuilder();
						loObjectName.Append("** ");
						loObjectName.Append(loLabel.Text);

						loLabel.Text = loObjectName.ToString();
						loLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
					}
					if (pGroupBox == null)
					{
						GuiCollection.AddControl(loLabel, XmlNodeType.Attribute, controlName,ElementNameSpace,ElementNSType);
					}
					else
					{
						pGroupBox.AddControl(loLabel, XmlNodeType.Attribute, controlName,ElementNameSpace,ElementNSType, true);
					}

					XmlSchemaDatatype Dtype = (XmlSchemaDatatype)oAttribute.AttributeType;
					string DatatypeValue = Dtype.ValueType.Name;
					DatatypeValue = DatatypeValue.ToUpper();

					if (String.Compare(DatatypeValue, "DATETIME") == 0)
					{
						RENVAREXDateTime loDateTime = new RENVAREXDateTime(this, GuiCollection);
						// The default fills the field and leaves it editable; a fixed value,
						// applied second, replaces the text and disables the field, so it wins
						// when both are set.
						if ((controlDefault != null) && (controlDefault.Length != 0))
						{
							loDateTime.Text = controlDefault;
							loDateTime.Enabled = true;
						}
						if ((controlFixed != null) && (controlFixed.Length != 0))
						{
							loDateTime.Text = controlFixed;
							loDateTime.Enabled = false;
						}
					
						if (pGroupBox == null)
						{
							// Set the Name Property to the Control
							loObjectName=new StringBuilder();
							loObjectName.Append(GuiCollection.Name);
							loObjectName.Append("_");
							loObjectName.Append(controlName);
							loDateTime.Name = loObjectName.ToString();
							//End ...

							GuiCollection.AddControl(loDateTime, XmlNodeType.Attribute, controlName,ElementNameSpace,ElementNSType);
						}
						else
						{
							// Set the Name Property to the Control
							loObjectName=new StringBuilder();
							// Inside a group box the name is built from the tab page's Name, not
							// the group box's. Example: attribute code under tab page
							// Order_Customer gives Order_Customer_code. pTabPage must be set
							// whenever pGroupBox is.
							loObjectName.Append(pTabPage.Name);
							loObjectName.Append("_");
							loObjectName.Append(controlName);
							loDateTime.Name = loObjectName.ToString();
							//End ...

							pGroupBox.AddControl(loDateTime, XmlNodeType.Attribute, controlName,ElementNameSpace,ElementNSType, true);
						}
					}
					else if (String.Compare(DatatypeValue, "BOOLEAN") == 0)
					{
						RENVAREXComboBox loComboBox = null;
						RENVAREXBooleanType loRadioButton = null;
						if (this.BooleanTypeCombo == true)
						{
							loComboBox = new RENVAREXComboBox(this, GuiCollection);
							loComboBox.DropDownWidth = loComboBox.Width;
							if (this.BooleanTRUEFALSE == true)
							{
								loComboBox.Items.Add("True");
								loComboBox.Items.Add("False");
							}
							else
							{
								loComboBox.Items.Add("Yes");
								loComboBox.Items.Add("No");
							}
							if (this.DefaultBooleanValue == true)
							{
								if (this.BooleanTRUEFALSE == true)
								{
									loComboBox.Text = "True";
								}
								else
								{
									loComboBox.Text = "Yes";
								}
							}
							else
							{
								if (this.BooleanTRUEFALSE == true)
								{
									loComboBox.Text = "False";
								}
								else
								{
									loComboBox.Text = "No";
								}
							}
							if (pGroupBox == null)
							{
								// Set the Name Property to the Control
								loObjectName=new StringBuilder();
								loObjectName.Append(GuiCollection.Name);
								loObjectName.Append("_");
								loObjectName.Append(controlName);
								loComboBox.Name = loObjectName.ToString();
								//End ...
								GuiCollection.AddControl(loComboBox, XmlNodeType.Attribute, controlName,ElementNameSpace,ElementNSType);
							}
							else
							{
								// Set the Name Property to the Control
								loObjectName=new StringBuilder();
								loObjectName.Append(pTabPage.Name);
								loObjectName.Append("_");
								loObjectName.Append(controlName);
								loComboBox.Name = loObjectName.ToString();
								//End ...
								pGroupBox.AddControl(loComboBox, XmlNodeType.Attribute, controlName,ElementNameSpace,ElementNSType, true);
							}
						}
						else
						{
							loRadioButton = new RENVAREXBooleanType(this, GuiCollection);
							if (this.BooleanTRUEFALSE == true)
							{
								loRadioButton.rbYes.Text = "True";
								loRadioButton.rbNo.Text = "False";
							}
							else
							{
								loRadioButton.rbYes.Text = "Yes";
								loRadioButton.rbNo.Text = "No";
							}
							if (this.DefaultBooleanValue == true)
							{
								loRadioButton.rbYes.Checked = true;
							}
							else
							{
								loRadioButton.rbNo.Checked = true;
							}
							if (pGroupBox == null)
							{
								// Set the Name Property to the Control
								loObjectName=new StringBuilder();
								loObjectName.Append(GuiCollection.Name);
								loObjectName.Append("_");
								loObjectName.Append(controlName);
								loRadioButton.Name = loObjectName.ToString();
								//End ...
								GuiCollection.AddControl(loRadioButton, XmlNodeType.Attribute, controlName,ElementNameSpace,ElementNSType);
							}
							else
							{
								// Set the Name Property to the Control
								loObjectName=new StringBuilder();
								loObjectName.Append(pTabPage.Name);
								loObjectName.Append("_");
								loObjectName.Append(controlName);
								loRadioButton.Name = loObjectName.ToString();
								//End ...

								pGroupBox.AddControl(loRadioButton, XmlNodeType.Attribute, controlName,ElementNameSpace,ElementNSType, true);
							}
						}
					}
					else
					{
      				   RENVAREXTextBox aObject = new RENVAREXTextBox(this, GuiCollection, DatatypeValue);
						if ((controlDefault != null) && (controlDefault.Length != 0))
						{
							aObject.Text = controlDefault;
							aObject.Enabled = true;
						}
						if ((controlFixed != null) && (controlFixed.Length != 0))
						{
							aObject.mFixedValue = controlFixed;
							aObject.Text = aObject.mFixedValue;
							aObject.Enabled = false;
						}
						// Required text boxes are flagged through mbRequiredFlag.
						if ((bRequired == true) == true)
						{
							aObject.mbRequiredFlag = true;
						}

						if (pGroupBox == null)
						{
							// Set the Name Property to the Control
							loObjectName=new StringBuilder();
							loObjectName.Append(GuiCollection.Name);
							loObjectName.Append("_");
							loObjectName.Append(controlName);
							aObject.Name = loObjectName.ToString();
							//End ...
							GuiCollection.AddControl(aObject, XmlNodeType.Attribute, controlName,ElementNameSpace,ElementNSType);
						}
						else
						{
							// Set the Name Property to the Control
							loObjectName=new StringBuilder();
							loObjectName.Append(pTabPage.Name);
							loObjectName.Append("_");
							loObjectName.Append(controlName);
							aObject.Name = loObjectName.ToString();
							//End ...
							pGroupBox.AddControl(aObject, XmlNodeType.Attribute, controlName,ElementNameSpace,ElementNSType, true);
						}
					}
				} // end AttributeType is XmlSchemeDatatype
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Process group of element.
		/// </summary>
		/// <param name="particle">The particle.</param>
		/// <param name="pTabPage">The tab page.</param>
		/// <param name="pGroupBox">The group box.</param>
		/// <param name="ElementNameSpace">The element namespace.</param>
		/// <param name="ElementNSType">Element NS type.</param>
		private void ProcessGroup(XmlSchemaParticle particle,RENVAREXTabPage pTabPage,RENVAREXGroupBox pGroupBox, string ElementNameSpace,NAMESPACE_TYPE ElementNSType)
		{
			try
			{
				// Sequences and choices go to ProcessChoiceOrSequence; any other particle,
				// including an all group, adds nothing.
				if (particle is XmlSchemaSequence)
				{
					ProcessChoiceOrSequence(particle,pTabPage,pGroupBox,ElementNameSpace,ElementNSType);
				}
				else if (particle is XmlSchemaChoice)
				{
					ProcessChoiceOrSequence(particle,pTabPage,pGroupBox,ElementNameSpace,ElementNSType);
				}
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Process simple content.
		/// </summary>
		/// <param name="particle">The particle.</param>
		/// <param name="pTabPage">The tab page.</param>
		/// <param name="pGroupBox">The group box.</param>
		private void ProcessSimpleContent(XmlSchemaParticle particle,RENVAREXTabPage pTabPage,RENVAREXGroupBox pGroupBox)
		{
			
		}
	
		/// <summary>
		/// Process simple content attributes.
		/// </summary>
		/// <param name="objTable">The table.</param>
		/// <param name="pTabPage">The tab page.</param>
		/// <param name="pGroupBox">The group box.</param>
		private void ProcessSimpleContentAttributes(XmlSchemaObjectTable objTable,RENVAREXTabPage pTabPage,RENVAREXGroupBox pGroupBox)
		{
			try
			{
				// AttributeUses values are XmlSchemaAttribute objects, so the cast holds for each
				// entry. Each attribute gets its namespace type from its own qualified name; an
				// unqualified attribute has an empty namespace and counts as SAME_NAMESPACE.
				foreach (object AttributeOBject in objTable.Values)
				{
					XmlSchemaAttribute objAttribute = (XmlSchemaAttribute)AttributeOBject;

					XmlQualifiedName QN=objAttribute.QualifiedName;

					string controlDefault = "";
					string controlFixed = "";

					controlDefault = objAttribute.DefaultValue;
					controlFixed = objAttribute.FixedValue;
					bool bRequired = false;

					if (objAttribute.Use == XmlSchemaUse.Required)
					{
						bRequired = true;
					}
		
					string attrAndElementNameSpace=QN.Namespace;
					NAMESPACE_TYPE attrAndElementNSType=NAMESPACE_TYPE.SAME_NAMESPACE;
				
					if (attrAndElementNameSpace.Length==0)
					{
						attrAndElementNSType=NAMESPACE_TYPE.SAME_NAMESPACE;	
					}
					else if (attrAndElementNameSpace==mSchema.TargetNamespace)
					{
						attrAndElementNSType=NAMESPACE_TYPE.SAME_NAMESPACE;
					}
					else
					{
						attrAndElementNSType=NAMESPACE_TYPE.DIFFERENT_NAMESPACE;
					}

					if (objAttribute.AttributeType is XmlSchemaSimpleType)
					{
						// Fields are named by objAttribute.Name here; unlike ProcessAttribute,
						// there is no RefName fallback.
						ProcessSimpleType((XmlSchemaSimpleType)objAttribute.AttributeType,pTabPage,pGroupBox,objAttribute.Name,XmlNodeType.Attribute,bRequired, controlDefault, attrAndElementNameSpace, attrAndElementNSType);
					}
					else if (objAttribute.AttributeType is XmlSchemaDatatype)
					{
						// Built-in types go to ProcessDataType, which receives both the default
						// and the fixed value.
						ProcessDataType((XmlSchemaDatatype) objAttribute.AttributeType,XmlNodeType.Attribute,pTabPage,pGroupBox,objAttribute.Name,bRequired, controlDefault, controlFixed, attrAndElementNameSpace, attrAndElementNSType);
					}
				}
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Process Xml schema type.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="schemaType">Type of the schema.</param>
		/// <param name="pTabPage">The tab page.</param>
		/// <param name="pGroupBox">The group box.</param>
		private void ProcessXmlSchemaType(XmlSchemaElement element,XmlSchemaType schemaType,RENVAREXTabPage pTabPage,RENVAREXGroupBox pGroupBox, string ElementNameSpace, NAMESPACE_TYPE ElementNSType)
		{
			try
			{
				// Only a type derived by extension with a built-in base datatype gets a field
				// here. Example: a complex type extending xs:string gets a STRING text box named
				// after the element, placed before its attributes.
				if ((schemaType.DerivedBy == XmlSchemaDerivationMethod.Extension) && (schemaType.Datatype != null))
				{
					ProcessDataType(schemaType.Datatype,XmlNodeType.Element,pTabPage,pGroupBox,element.Name,false,"","",ElementNameSpace,ElementNSType);
				}
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Process data type
		/// </summary>
		/// <param name="DType">The type.</param>
		/// <param name="nodeType">Type of the node.</param>
		/// <param name="pTabPage">The tab page.</param>
		/// <param name="pGroupBox">The group box.</param>
		/// <param name="controlName">Name of the control.</param>
		/// <param name="bRequired">if set to <c>true</c> [b required].</param>
		/// <param name="DefaultValue">The default value.</param>
		/// <param name="FixedValue">The fixed value.</param>
		/// <param name="ElementnameSpace">The elementname space.</param>
		/// <param name="EleNameSpaceType">Type of the ele name space.</param>
		private void ProcessDataType(XmlSchemaDatatype DType, XmlNodeType nodeType, RENVAREXTabPage pTabPage,
			RENVAREXGroupBox pGroupBox, string controlName, bool bRequired,
			string DefaultValue, string FixedValue, string ElementnameSpace, NAMESPACE_TYPE EleNameSpaceType, bool bCreateNode = false)
		{
			try
			{
				// Shared builder for a label and an input from a built-in datatype, used for
				// simple-content attributes and extension values. It places controls like
				// ProcessElement but names them from the group box's caption (Text) rather than
				// its Name, and attribute labels take AttributeColor. bCreateNode defaults to
				// false and is passed on only for text boxes inside a group box; the other
				// controls pass true.
				RENVAREXLabelBox loLabel = new RENVAREXLabelBox(this);
				StringBuilder loObjectName=null;

				RENVAREXTabPage loTabPage = new RENVAREXTabPage(GuiCollection, this);

				if (nodeType == XmlNodeType.Attribute)
				{
					loLabel.ForeColor = this.AttributeColor;
				}
				loLabel.Height = 25;	 
				loLabel.Width = 130;
				loLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				loLabel.SendToBack();
				loLabel.Text = controlName;

				if ((pGroupBox == null) && (pTabPage == null))
				{
					GuiCollection.AddControl(loLabel, nodeType, controlName,ElementnameSpace,EleNameSpaceType);
				}
				else
					if ((pGroupBox != null) && (pTabPage !=null))
				{
					pGroupBox.AddControl(loLabel,nodeType,controlName,ElementnameSpace,EleNameSpaceType, true);
				}

				string DatatypeValue=DType.ValueType.Name;
				DatatypeValue=DatatypeValue.ToUpper();

				if (string.Compare(DatatypeValue, "DATETIME") == 0)
				{
					RENVAREXDateTime loDateTime = new RENVAREXDateTime(this, GuiCollection);
					if ((DefaultValue != null) && (DefaultValue.Length != 0))
					{
						loDateTime.Text = DefaultValue;
						loDateTime.Enabled = true;
					}
					// As in ProcessAttribute, a fixed value is applied after the default, disables
					// the field and wins when both are given.
					if ((FixedValue != null) && (FixedValue.Length != 0))
					{
						loDateTime.Text = FixedValue;
						loDateTime.Enabled = false;
					}
					if ((pGroupBox == null) && (pTabPage == null))
					{
						GuiCollection.AddControl(loDateTime, nodeType, controlName, ElementnameSpace, EleNameSpaceType);
					}
					else if ((pGroupBox != null) && (pTabPage !=null))
					{
						// Set the Name Property to the Control
						loObjectName=new StringBuilder();
						loObjectName.Append(pGroupBox.Text);
						loObjectName.Append("_");
						loObjectName.Append(controlName);
						loDateTime.Name = loObjectName.ToString();
						//End ...

						pGroupBox.AddControl(loDateTime, nodeType, controlName, ElementnameSpace, EleNameSpaceType, true);
					}
				}
				else if (String.Compare(DatatypeValue, "BOOLEAN") == 0)
				{
					RENVAREXComboBox loComboBox = null;
					RENVAREXBooleanType loRadioButton = null;
					if (BooleanTypeCombo == true)
					{
						loComboBox = new RENVAREXComboBox(this, GuiCollection);
						loComboBox.DropDownWidth = loComboBox.Width;
						if (BooleanTRUEFALSE == true)
						{
							loComboBox.Items.Add("True");
							loComboBox.Items.Add("False");
						}
						else
						{
							loComboBox.Items.Add("Yes");
							loComboBox.Items.Add("No");
						}
						if (DefaultBooleanValue == true)
						{
							if (BooleanTRUEFALSE == true)
							{
								loComboBox.Text = "True";
							}
							else
							{
								loComboBox.Text = "Yes";
							}
						}
						else
						{
							if (BooleanTRUEFALSE == true)
							{
								loComboBox.Text = "False";
							}
							else
							{
								loComboBox.Text = "No";
							}
						}

						if ((pGroupBox == null) && (pTabPage == null))
						{
							GuiCollection.AddControl(loComboBox, nodeType, controlName,ElementnameSpace,EleNameSpaceType);
						}
						else
							if ((pGroupBox != null) && (pTabPage !=null))
						{
							// Set the Name Property to the Control
							loObjectName=new StringBuilder();
							loObjectName.Append(pGroupBox.Text);
							loObjectName.Append("_");
							loObjectName.Append(controlName);
							loComboBox.Name = loObjectName.ToString();
							//End ...

							pGroupBox.AddControl(loComboBox, nodeType, controlName,ElementnameSpace,EleNameSpaceType, true);
						}
					}
					else
					{
						loRadioButton = new RENVAREXBooleanType(this, GuiCollection);
						if (BooleanTRUEFALSE == true)
						{
							loRadioButton.rbYes.Text = "True";
							loRadioButton.rbNo.Text = "False";
						}
						else
						{
							loRadioButton.rbYes.Text = "Yes";
							loRadioButton.rbNo.Text = "No";
						}
						if (DefaultBooleanValue == true)
						{
							loRadioButton.rbYes.Checked = true;
						}
						else
						{
							loRadioButton.rbNo.Checked = true;
						}
						if (pGroupBox == null)
						{
							GuiCollection.AddControl(loRadioButton, nodeType, controlName,ElementnameSpace,EleNameSpaceType);
						}
						else
						{
							// Set the Name Property to the Control
							loObjectName=new StringBuilder();
							loObjectName.Append(pGroupBox.Text);
							loObjectName.Append("_");
							loObjectName.Append(controlName);
							loRadioButton.Name = loObjectName.ToString();
							//End ...

							pGroupBox.AddControl(loRadioButton, nodeType, controlName, ElementnameSpace,EleNameSpaceType, true);
						}
					}
				}
				else
				{

					RENVAREXTextBox aObject = new RENVAREXTextBox(this, GuiCollection, DatatypeValue);
					if ((DefaultValue != null) && (DefaultValue.Length != 0))
					{
						aObject.Text = DefaultValue;
						aObject.Enabled = true;
					}
					if ((FixedValue != null) && (FixedValue.Length != 0))
					{
						aObject.mFixedValue = FixedValue;
						aObject.Text = aObject.mFixedValue;
						aObject.Enabled = false;
					}
					if (bRequired == true)
					{
						aObject.mbRequiredFlag = true;
					}

					if ((pGroupBox == null) && (pTabPage == null))
					{
						// Set the Name Property to the Control
						loObjectName=new StringBuilder();
						// At the root the text box name starts with the form's Text rather than
						// its Name.
						loObjectName.Append(GuiCollection.Text);
						loObjectName.Append("_");
						loObjectName.Append(controlName);
						aObject.Name = loObjectName.ToString();
						//End ...
	
						GuiCollection.AddControl(aObject, nodeType, controlName,ElementnameSpace,EleNameSpaceType);
					}
					else
						if ((pGroupBox != null) && (pTabPage !=null))
					{
						// Set the Name Property to the Control
						loObjectName=new StringBuilder();
						loObjectName.Append(pGroupBox.Text);
						loObjectName.Append("_");
						loObjectName.Append(controlName);
						aObject.Name = loObjectName.ToString();
						//End ...
	
						pGroupBox.AddControl(aObject, nodeType, controlName,ElementnameSpace,EleNameSpaceType, bCreateNode);
					}
				}
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Arrange GUI Component
		/// </summary>
		internal void ArrangeGUIComponents()
		{
			try
			{
				// Lays out the finished control tree: the main tab control is added to the form,
				// group boxes holding other group boxes become tab controls, and
				// CalculateFormDimensions then places every control and sizes the form from a
				// starting 40 by 40.
				int FormWidth = 40;
				int FormHeight = 40;

				// The main tab control is added with XmlNodeType.None and an empty name, unlike
				// the element and attribute controls.
				GuiCollection.AddControl(this.pTabControl, XmlNodeType.None, "", "",NAMESPACE_TYPE.DIFFERENT_NAMESPACE);

				// Only top-level controls with children are walked;
				// ReplaceRecursiveGroupBoxToTabControl then recurses through each one.
				foreach( Control myControl in GuiCollection.Controls)
				{
					if (myControl.Controls.Count > 0)
					{
						ReplaceRecursiveGroupBoxToTabControl(myControl);
					}
				}
				CalculateFormDimensions(FormWidth, FormHeight);
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Replace recursive group box to tab control.
		/// </summary>
		/// <param name="pControl">The control.</param>
		private void ReplaceRecursiveGroupBoxToTabControl(Control pControl)
		{
			// In every group box that directly holds other group boxes, each such child moves into
			// its own page of one new tab control, added to that same group box. Moving a control
			// to a tab page removes it from the group box, so the index returns to 0 and the scan
			// restarts until no group box is left. Example: box A holding a label and boxes B and
			// C ends up holding the label and a tab control with pages B and C.
			foreach (Control oControl in pControl.Controls)
			{
				if (oControl is RENVAREXGroupBox)
				{
					RENVAREXTabControl loNewTabControl = null;
					if (IsControlHasGroupBox(oControl) == true)
					{
						int ctrlCount = 0;
						while (ctrlCount < oControl.Controls.Count)
						{
							Control GroupControl = oControl.Controls[ctrlCount];
							if (GroupControl is RENVAREXGroupBox)
							{
								RENVAREXTabPage loNewTabPage = new RENVAREXTabPage(GuiCollection, this);
								if (loNewTabControl == null)
								{
									loNewTabControl = new RENVAREXTabControl(this, GuiCollection);
									loNewTabControl.TabPages.Add(loNewTabPage);
									loNewTabPage.Controls.Add(GroupControl);
									// Each tab page takes the moved group box's Name and caption.
									loNewTabPage.Name = GroupControl.Name;
									loNewTabPage.Text = GroupControl.Text;
									// The tab control is added once, after the first move; it is
									// not a RENVAREXGroupBox, so the rescans pass over it.
									oControl.Controls.Add(loNewTabControl);
									ctrlCount = 0;
								}
								else
								{
									loNewTabControl.TabPages.Add(loNewTabPage);
									loNewTabPage.Controls.Add(GroupControl);
									loNewTabPage.Name = GroupControl.Name;
									loNewTabPage.Text = GroupControl.Text;
									ctrlCount = 0;
								}
							}
							else
							{
								ctrlCount++;
							}
						}
					}
				}
				// Recursion also reaches the new tab control and the boxes moved into its pages,
				// so deeper nesting is converted the same way.
				ReplaceRecursiveGroupBoxToTabControl(oControl);
			}
		}
	
		/// <summary>
		/// Is control has group box.
		/// </summary>
		/// <param name="pControl">The control.</param>
		/// <returns>returns true or false.</returns>
		private bool IsControlHasGroupBox(Control pControl)
		{
			// Checks direct children only; a group box nested deeper does not count.
			foreach (Control loControl in pControl.Controls)
			{
				if (loControl is RENVAREXGroupBox)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Calculate form dimensions.
		/// </summary>
		/// <param name="FormWidth">Width of the form.</param>
		/// <param name="FormHeight">Height of the form.</param>
		private void CalculateFormDimensions(int FormWidth, int FormHeight)
		{
			try
			{
				// Places the form's direct controls in rows, in Controls order, then sizes the
				// form, adds the Save, Close and Rename buttons and sets the dialog style. Here
				// TopInitializer is the top of the current row and LeftInitializer the top the
				// next row will start at. Field controls share a row until elementCount reaches
				// mElementColumns; choice boxes, XHTML boxes, choice combos and tab controls take
				// a row of their own.
				IEnumerator Ctrl =  GuiCollection.Controls.GetEnumerator();
				Ctrl.Reset();

				int LeftInitializer = 15;
				int TopInitializer = 15;
				const int leftValue = 5;
				int left = leftValue;
				int topPosition = 5;
				int elementCount = 0;

				for (int i = 0;i < GuiCollection.Controls.Count; i++)
				{
					// The enumerator advances once per index, so each control is visited exactly
					// once.
					Ctrl.MoveNext();

					string label = Ctrl.Current.GetType().Name;
					switch (label)
					{
						case "RENVAREXLabelBox":
                        
							RENVAREXLabelBox labelBox=(RENVAREXLabelBox)Ctrl.Current; 

							labelBox.Left=left;
							labelBox.Top=TopInitializer;

							// Example: a label at left 5 with width 130 moves left to 138, where
							// the input beside it starts.
							left+=labelBox.Width+LabelTextSpace;
							
							// The first control of a row sets the row's bottom and moves the next
							// row's top down 25.
							if (elementCount == 0)
							{
								topPosition = labelBox.Top + labelBox.Height + 5;
								LeftInitializer+=25;
							}
							elementCount++;
							break;
						case "RENVAREXTextBox":
                        
							RENVAREXTextBox textbox=(RENVAREXTextBox)Ctrl.Current; 
							textbox.Left=left;
							textbox.Top=TopInitializer;

							left+=textbox.Width+ColumnSpace;

							if (elementCount == 0)
							{
								topPosition = textbox.Top + textbox.Height;
								LeftInitializer+=25;
							}
							elementCount++;
							break;

						case "RENVAREXComboBox":
                        
							RENVAREXComboBox combobox=(RENVAREXComboBox)Ctrl.Current; 
							combobox.Left=left;
							combobox.Top=TopInitializer;

							left+=combobox.Width+ColumnSpace;

							if (elementCount == 0)
							{
								topPosition = combobox.Top + combobox.Height + 5;
								LeftInitializer+=25;
							}
							elementCount++;
							break;

						case "RENVAREXBooleanType":
                        
							RENVAREXBooleanType booleanType=(RENVAREXBooleanType)Ctrl.Current; 
							booleanType.Left=left;
							booleanType.Top=TopInitializer;

							left+=booleanType.Width+ColumnSpace;

							if (elementCount == 0)
							{
								topPosition = booleanType.Top + booleanType.Height + 5;
								LeftInitializer+=25;
							}
							elementCount++;
							break;

						case "RENVAREXChoiceGroupBox":
                        
							RENVAREXChoiceGroupBox ChoicegroupBox=(RENVAREXChoiceGroupBox)Ctrl.Current; 
							// The box starts at 15 by 15 and ArrangeChoiceGroupBoxComponents grows
							// it to fit its entries.
							ChoicegroupBox.Width = 15;
							ChoicegroupBox.Height = 15;
							ChoicegroupBox.Top = LeftInitializer;
							ChoicegroupBox.Left = 10;
							
							ArrangeChoiceGroupBoxComponents(ChoicegroupBox);
							topPosition = LeftInitializer + ChoicegroupBox.Height;
							if (ChoicegroupBox.Width > GuiCollection.Width)
							{
							    ChoicegroupBox.Width = ChoicegroupBox.Width + 10;
							}
							// The box takes a whole row, as the full-width controls below do.
							elementCount = mElementColumns;
							LeftInitializer = topPosition + 15;
							left = ChoicegroupBox.Right + 10;
							break;
						case "RENVAREXDateTime":

							RENVAREXDateTime DatetimeControl=(RENVAREXDateTime)Ctrl.Current; 
							DatetimeControl.Left = left;
							DatetimeControl.Top = TopInitializer;

							left+=DatetimeControl.Width+ColumnSpace;

							if (elementCount == 0)
							{
								topPosition = DatetimeControl.Top + DatetimeControl.Height + 5;
								LeftInitializer+=25;
							}
							elementCount++;
							break;
						case "NBGxhtmlTextBox":
						
							NBGxhtmlTextBox xhtmlTextBox=(NBGxhtmlTextBox)Ctrl.Current; 
							xhtmlTextBox.Left = leftValue;
							xhtmlTextBox.Top = LeftInitializer;

							elementCount = mElementColumns;
							topPosition = xhtmlTextBox.Top + xhtmlTextBox.Height + 5;
							LeftInitializer = topPosition+15;
							left=xhtmlTextBox.Width+10;
							break;
						case "RENVAREXChoiceComboBox":
						
							RENVAREXChoiceComboBox loChoiceBox=(RENVAREXChoiceComboBox)Ctrl.Current; 
							loChoiceBox.Left = left;
							loChoiceBox.Top = TopInitializer;
							
							elementCount = mElementColumns;
							topPosition = loChoiceBox.Top + loChoiceBox.Height + 5;
							LeftInitializer = topPosition+15;
							left=loChoiceBox.Width+10;
							break;
						case "RENVAREXTabControl":
						
							RENVAREXTabControl tabControl=(RENVAREXTabControl)Ctrl.Current; 
							// The tab control starts small and grows to its largest page plus
							// margins; each page is first laid out by ArrangeTabPageComponents.
							tabControl.Width = 20;
							tabControl.Height = 15;
							tabControl.Top = TopInitializer+25;
							tabControl.Left = leftValue;

							foreach(RENVAREXTabPage objTabPage in tabControl.TabPages)
							{
								ArrangeTabPageComponents(objTabPage);
								if (objTabPage.Width > tabControl.Width)
								{
									tabControl.Width = objTabPage.Width + 5;
								}
								if (objTabPage.Height > tabControl.Height)
								{
									tabControl.Height = objTabPage.Height + 20;
								}
							}
							elementCount = mElementColumns;
							left=tabControl.Width + 5;
							topPosition = tabControl.Top + tabControl.Height + 5;
							LeftInitializer = topPosition+15;
							break;
					}	// End of switch
					// FormWidth follows the furthest right edge any row has reached.
					if (left > FormWidth)
					{
						FormWidth = left;
					}
					// Example: with mElementColumns at 4, label, input, label and input fill one
					// row; the fifth control starts a new row at left 5.
					if (elementCount >= mElementColumns)
					{
						left=leftValue;
						TopInitializer=LeftInitializer;
						elementCount = 0;
					}
				}	// End of For Loop
				// FormHeight grows only when the content is taller than the starting value, and
				// then gets a 20-pixel margin.
				if (topPosition > FormHeight)
				{
					FormHeight = topPosition + 20;
				}

				GuiCollection.Width = FormWidth + 20;
				GuiCollection.Height = FormHeight + 20;

				// Buttons are placed against the height set just above; the final height then adds
				// room for two status bar heights. Example: FormHeight 300 and a status bar 22
				// high give 364.
				InsertControlButtons();

				GuiCollection.Height = FormHeight + (2 * GuiCollection.StatusBar.Height) + 20;

				GuiCollection.statusBarPanelInfo.Width = GuiCollection.Width;
				GuiCollection.StartPosition = FormStartPosition.CenterScreen;
				GuiCollection.ShowInTaskbar = false;
				GuiCollection.MinimizeBox = false;
				GuiCollection.MaximizeBox = false;
				GuiCollection.FormBorderStyle = FormBorderStyle.FixedDialog;

				// The license label gets a suffix only when mLicenceStatus is exactly Evaluation.
				if (string.Compare(mLicenceStatus, "Evaluation") == 0)
				{
					GuiCollection.lblLicenseStatus.Text = GuiCollection.lblLicenseStatus.Text + " - " + mLicenceStatus;
				}
				if (!mTextEditor)
				{
					GuiCollection.cmdEditor.Visible = false;
				}
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}
		/// <summary>
		/// Arrange tab page components.
		/// </summary>
		/// <param name="pTabPage">The tab page.</param>
		private void ArrangeTabPageComponents(RENVAREXTabPage pTabPage)
		{
			try
			{
				// Same row scheme as CalculateFormDimensions, but the roles swap: LeftInitializer
				// is the current row's top and TopInitializer the next row's. Group boxes are laid
				// out recursively and stacked below the rows; after the loop the page height is
				// capped by mMaxTabPageHeight.
				int LeftInitializer = 15;
				int TopInitializer = 5;
				const int leftValue = 5;
				int left = leftValue;
				int topPosition = 5;
				int elementCount = 0;

				IEnumerator Ctrl =  pTabPage.Controls.GetEnumerator();
				Ctrl.Reset();

				for (int i = 0;i < pTabPage.Controls.Count; i++)
				{
					Ctrl.MoveNext();

					string label = Ctrl.Current.GetType().Name;
					switch (label)
					{
						case "RENVAREXLabelBox":
                        
							RENVAREXLabelBox labelBox=(RENVAREXLabelBox)Ctrl.Current; 
							labelBox.Left=left;
							labelBox.Top=LeftInitializer;

							left = left + labelBox.Width + LabelTextSpace;
							
							if (elementCount == 0)
							{
								topPosition = labelBox.Top + labelBox.Height + 5;
								TopInitializer += 25;
							}
							elementCount++;
							break;
						case "RENVAREXTextBox":
                        
							RENVAREXTextBox textbox=(RENVAREXTextBox)Ctrl.Current; 
							textbox.Left=left;
							textbox.Top=LeftInitializer;

							left = left + textbox.Width + ColumnSpace;

							if (elementCount == 0)
							{
								topPosition = textbox.Top + textbox.Height;
								TopInitializer += 25;
							}
							elementCount++;
							break;

						case "RENVAREXComboBox":
                        
							RENVAREXComboBox combobox=(RENVAREXComboBox)Ctrl.Current; 
							combobox.Left=left;
							combobox.Top=LeftInitializer;

							left = left + combobox.Width + ColumnSpace;

							if (elementCount == 0)
							{
								topPosition = combobox.Top + combobox.Height + 5;
								TopInitializer += 25;
							}
							elementCount++;
							break;

						case "RENVAREXBooleanType":
                        
							RENVAREXBooleanType booleanType=(RENVAREXBooleanType)Ctrl.Current; 
							booleanType.Left=left;
							booleanType.Top=LeftInitializer;

							left = left + booleanType.Width + ColumnSpace;

							if (elementCount == 0)
							{
								topPosition = booleanType.Top + booleanType.Height + 5;
								TopInitializer+=25;
							}
							elementCount++;
							break;

						case "RENVAREXGroupBox":
                        
							RENVAREXGroupBox groupBox=(RENVAREXGroupBox)Ctrl.Current; 
							// The box starts at 15 by 15 and ArrangeGroupBoxComponents grows it to
							// fit its contents.
							groupBox.Width = 15;
							groupBox.Height = 15;
							groupBox.Top = TopInitializer;
							groupBox.Left = 2;
							// The caption is cleared at layout; the names and recursion checks
							// that read it were all built before layout runs.
							groupBox.Text = "";

							ArrangeGroupBoxComponents(groupBox);
							topPosition = TopInitializer + groupBox.Height;
							if (groupBox.Width > pTabPage.Width)
							{
							    pTabPage.Width = groupBox.Width + 5;
							}
							// The rows after a group box start 15 below its bottom edge.
							LeftInitializer = TopInitializer + groupBox.Height + 15;
							TopInitializer = LeftInitializer;
							break;
						case "RENVAREXButton":
                        
							RENVAREXButton ButtonControl=(RENVAREXButton)Ctrl.Current; 
							ButtonControl.Left = left;
							ButtonControl.Top = LeftInitializer + 5;

							if (elementCount == 0)
							{
								topPosition = ButtonControl.Top + ButtonControl.Height + 5;
								TopInitializer = topPosition + 5;
							}
							elementCount++;
							left+=ButtonControl.Width;
							break;
						case "RENVAREXDateTime":
						
							RENVAREXDateTime DatetimeControl=(RENVAREXDateTime)Ctrl.Current; 
							DatetimeControl.Left = left;
							DatetimeControl.Top = LeftInitializer + 5;

							// A date picker moves the next row down only when it is not first in
							// its row; it still uses one slot.
							if (left != leftValue)
							{
								topPosition = DatetimeControl.Top + DatetimeControl.Height + 5;
								TopInitializer = topPosition+15;
							}
							elementCount++;

							left = left + DatetimeControl.Width + ColumnSpace;
							break;
						case "RENVAREXRadioButton":
						
							RENVAREXRadioButton RadioButton=(RENVAREXRadioButton)Ctrl.Current; 
							RadioButton.Left = left;
							// Radio buttons sit 5 above the row top and take a whole row.
							RadioButton.Top = LeftInitializer - 5;

							elementCount = mElementColumns;
							topPosition = RadioButton.Top + RadioButton.Height + 5;
							TopInitializer = topPosition+15;
							left = left + RadioButton.Width + 10;
							break;
						case "RENVAREXControlBox":
						
							RENVAREXControlBox ControlBox=(RENVAREXControlBox)Ctrl.Current; 
							ControlBox.Left = leftValue;
							ControlBox.Top = TopInitializer;

							elementCount = mElementColumns;
							topPosition = ControlBox.Top + ControlBox.Height + 15;
							TopInitializer = topPosition+15;
							left=ControlBox.Width + 10;
							break;
						case "NBGxhtmlTextBox":
						
							NBGxhtmlTextBox xhtmlTextBox=(NBGxhtmlTextBox)Ctrl.Current; 
							xhtmlTextBox.Left = leftValue;
							xhtmlTextBox.Top = TopInitializer;

							elementCount = mElementColumns;
							topPosition = xhtmlTextBox.Top + xhtmlTextBox.Height + 5;
							TopInitializer = topPosition+15;
							left=xhtmlTextBox.Width+10;
							break;
						case "RENVAREXChoiceComboBox":
						
							RENVAREXChoiceComboBox loChoiceBox=(RENVAREXChoiceComboBox)Ctrl.Current; 
							loChoiceBox.Left = left;
							loChoiceBox.Top = LeftInitializer+5;
							
							elementCount = mElementColumns;
							topPosition = loChoiceBox.Top + loChoiceBox.Height + 5;
							TopInitializer = topPosition+15;
							left=loChoiceBox.Width+10;
							break;
					}	// End of switch
					if (left > pTabPage.Width)
					{
						pTabPage.Width = left;
					}
					if (elementCount >= mElementColumns)
					{
						left=leftValue;
						LeftInitializer=TopInitializer;
						elementCount = 0;
					}
				}	// End of For Loop
				// Example: with topPosition 620 the page would be 640 high; it is capped at the
				// default 500 and widened by 8, then by the 10 every page gets.
				if (topPosition > pTabPage.Height)
				{
					pTabPage.Height = topPosition + 20;
					if (pTabPage.Height > mMaxTabPageHeight)
					{
						pTabPage.Height = mMaxTabPageHeight;
						pTabPage.Width = pTabPage.Width + 8;
					}
				}
				pTabPage.Width = pTabPage.Width + 10;
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Arrange group box components.
		/// </summary>
		/// <param name="GroupBox">The group box.</param>
		private void ArrangeGroupBoxComponents(RENVAREXGroupBox GroupBox)
		{
			try
			{
				// Lays out a group box's children with the same scheme as
				// ArrangeTabPageComponents, LeftInitializer being the current row's top. Nested
				// group boxes and choice boxes are laid out recursively and widen this box when
				// wider; tab controls made by ReplaceRecursiveGroupBoxToTabControl are sized from
				// their pages. The box ends 10 taller than its lowest content and 10 wider than
				// its widest row.
				int LeftInitializer = 15;
				int TopInitializer = 15;
				const int leftValue = 5;
				int left = leftValue;
				int topPosition = 5;
				int elementCount = 0;
				
				IEnumerator Ctrl =  GroupBox.Controls.GetEnumerator();
				Ctrl.Reset();

				for (int i = 0;i < GroupBox.Controls.Count; i++)
				{
					Ctrl.MoveNext();

					string label = Ctrl.Current.GetType().Name;
					switch (label)
					{
						case "RENVAREXLabelBox":
                        
							RENVAREXLabelBox labelBox=(RENVAREXLabelBox)Ctrl.Current; 
							labelBox.Left=left;
							labelBox.Top=LeftInitializer;

							left = left + labelBox.Width + LabelTextSpace;
							
							if (elementCount == 0)
							{
								topPosition = labelBox.Top + labelBox.Height + 5;
								TopInitializer += 25;
							}
							elementCount++;
							break;
						case "RENVAREXTextBox":
                        
							RENVAREXTextBox textbox=(RENVAREXTextBox)Ctrl.Current; 
							textbox.Left=left;
							textbox.Top=LeftInitializer;

							left = left + textbox.Width + ColumnSpace;

							if (elementCount == 0)
							{
								topPosition = textbox.Top + textbox.Height;
								TopInitializer += 25;
							}
							elementCount++;
							break;

						case "RENVAREXComboBox":
                        
							RENVAREXComboBox combobox=(RENVAREXComboBox)Ctrl.Current; 
							combobox.Left=left;
							combobox.Top=LeftInitializer;

							left = left + combobox.Width + ColumnSpace;

							if (elementCount == 0)
							{
								topPosition = combobox.Top + combobox.Height + 5;
								TopInitializer += 25;
							}
							elementCount++;
							break;

						case "RENVAREXChoiceGroupBox":
                        
							RENVAREXChoiceGroupBox ChoicegroupBox=(RENVAREXChoiceGroupBox)Ctrl.Current; 
							ChoicegroupBox.Width = 15;
							ChoicegroupBox.Height = 15;
							ChoicegroupBox.Top = TopInitializer;
							ChoicegroupBox.Left = 5;
							
							ArrangeChoiceGroupBoxComponents(ChoicegroupBox);
							topPosition = TopInitializer + ChoicegroupBox.Height;

							// Widens the outer group box to hold the choice box, as for a nested
							// group box.
							if (ChoicegroupBox.Width > GroupBox.Width)
							{
							    GroupBox.Width = ChoicegroupBox.Width + 10;
							}

							LeftInitializer = TopInitializer + ChoicegroupBox.Height + 15;
							TopInitializer = LeftInitializer;
							break;

						case "RENVAREXBooleanType":
                        
							RENVAREXBooleanType booleanType=(RENVAREXBooleanType)Ctrl.Current; 
							booleanType.Left=left;
							booleanType.Top=LeftInitializer;

							left = left + booleanType.Width + ColumnSpace;

							if (elementCount == 0)
							{
								topPosition = booleanType.Top + booleanType.Height + 5;
								TopInitializer+=25;
							}
							elementCount++;
							break;

						case "RENVAREXGroupBox":
                        
							RENVAREXGroupBox groupBox=(RENVAREXGroupBox)Ctrl.Current; 
							groupBox.Width = 15;
							groupBox.Height = 15;
							groupBox.Top = TopInitializer;
							groupBox.Left = 2;
							ArrangeGroupBoxComponents(groupBox);
							topPosition = TopInitializer + groupBox.Height;

							if (groupBox.Width > GroupBox.Width)
							{
								GroupBox.Width = groupBox.Width + 10;
							}
							LeftInitializer = TopInitializer + groupBox.Height + 15;
							TopInitializer = LeftInitializer;
							break;

						case "RENVAREXButton":
                        
							RENVAREXButton ButtonControl=(RENVAREXButton)Ctrl.Current; 
							ButtonControl.Left = left;
							ButtonControl.Top = LeftInitializer + 5;

							if (elementCount == 0)
							{
								topPosition = ButtonControl.Top + ButtonControl.Height + 5;
								TopInitializer = topPosition + 5;
							}
							elementCount++;
							left+=ButtonControl.Width;
							break;

						case "RENVAREXDateTime":

							RENVAREXDateTime DatetimeControl=(RENVAREXDateTime)Ctrl.Current; 
							DatetimeControl.Left = left;
							DatetimeControl.Top = LeftInitializer + 5;

							// A date picker that is not first in its row ends the row; one that is
							// first uses no slot.
							if (left != leftValue)
							{
								topPosition = DatetimeControl.Top + DatetimeControl.Height + 5;
								TopInitializer = topPosition+15;
								elementCount = mElementColumns;
							}

							left = left + DatetimeControl.Width + ColumnSpace;
							break;

						case "RENVAREXRadioButton":
						
							RENVAREXRadioButton RadioButton=(RENVAREXRadioButton)Ctrl.Current; 
							RadioButton.Left = left;
							RadioButton.Top = LeftInitializer - 5;

							elementCount = mElementColumns;
							topPosition = RadioButton.Top + RadioButton.Height + 5;
							TopInitializer = topPosition+10;
							left = left + RadioButton.Width + 10;
							break;

						case "RENVAREXControlBox":
						
							RENVAREXControlBox ControlBox=(RENVAREXControlBox)Ctrl.Current; 
							ControlBox.Left = leftValue;
							ControlBox.Top = TopInitializer;

							elementCount = mElementColumns;
							topPosition = ControlBox.Top + ControlBox.Height + 5;
							TopInitializer = topPosition + 15;
							left=ControlBox.Width + 10;
							break;

						case "NBGxhtmlTextBox":
						
							NBGxhtmlTextBox xhtmlTextBox=(NBGxhtmlTextBox)Ctrl.Current; 
							xhtmlTextBox.Left = leftValue;
							xhtmlTextBox.Top = TopInitializer;

							elementCount = mElementColumns;
							topPosition = xhtmlTextBox.Top + xhtmlTextBox.Height + 5;
							TopInitializer = topPosition + 15;
							left = xhtmlTextBox.Width + 10;
							break;

						case "RENVAREXChoiceComboBox":
						
							RENVAREXChoiceComboBox loChoiceBox=(RENVAREXChoiceComboBox)Ctrl.Current; 
							loChoiceBox.Left = left;
							loChoiceBox.Top = LeftInitializer+5;
							
							elementCount = mElementColumns;
							topPosition = loChoiceBox.Top + loChoiceBox.Height + 5;
							TopInitializer = topPosition + 15;
							left=loChoiceBox.Width+10;
							break;

						case "RENVAREXTabControl":
						
							RENVAREXTabControl tabControl=(RENVAREXTabControl)Ctrl.Current; 
							tabControl.Width = 20;
							tabControl.Height = 15;
							tabControl.Top = TopInitializer+10;
							tabControl.Left = leftValue;

							// Each page is laid out first, then the tab control takes the widest
							// and tallest page plus margins.
							foreach(RENVAREXTabPage objTabPage in tabControl.TabPages)
							{
								ArrangeTabPageComponents(objTabPage);
								if (objTabPage.Width > tabControl.Width)
								{
									tabControl.Width = objTabPage.Width + 5;
								}
								if (objTabPage.Height > tabControl.Height)
								{
									tabControl.Height = objTabPage.Height + 10;
								}
							}
							elementCount = mElementColumns;
							left=tabControl.Width + 5;
							topPosition = tabControl.Top + tabControl.Height + 5;
							TopInitializer = topPosition+15;
							break;
					}	// End of switch
					if (left > GroupBox.Width)
					{
						GroupBox.Width = left;
					}
					if (elementCount >= mElementColumns)
					{
						left=leftValue;
						LeftInitializer=TopInitializer;
						elementCount = 0;
					}
				}	// End of For Loop
				if (topPosition > GroupBox.Height)
				{
					GroupBox.Height = topPosition + 10;
				}
				GroupBox.Width = GroupBox.Width + 10;
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Arrange choice group box components.
		/// </summary>
		/// <param name="GroupBox">The group box.</param>
		private void ArrangeChoiceGroupBoxComponents(RENVAREXChoiceGroupBox GroupBox)
		{
			try
			{
				// Lays out the entries of a choice box with the same row scheme as
				// ArrangeGroupBoxComponents; group boxes and tab controls have no case here and
				// keep their position. RENVAREXComplexChoice entries take one slot each, like a
				// field.
				int LeftInitializer = 15;
				int TopInitializer = 15;
				const int leftValue = 5;
				int left = leftValue;
				int topPosition = 5;
				int elementCount = 0;
				
				IEnumerator Ctrl =  GroupBox.Controls.GetEnumerator();
				Ctrl.Reset();

				for (int i = 0;i < GroupBox.Controls.Count; i++)
				{
					Ctrl.MoveNext();

					string label = Ctrl.Current.GetType().Name;
					switch (label)
					{
						case "RENVAREXLabelBox":
                        
							RENVAREXLabelBox labelBox=(RENVAREXLabelBox)Ctrl.Current; 
							labelBox.Left=left;
							labelBox.Top=LeftInitializer;

							left = left + labelBox.Width + LabelTextSpace;
							
							if (elementCount == 0)
							{
								topPosition = labelBox.Top + labelBox.Height + 5;
								TopInitializer += 25;
							}
							elementCount++;
							break;
						case "RENVAREXTextBox":
                        
							RENVAREXTextBox textbox=(RENVAREXTextBox)Ctrl.Current; 
							textbox.Left=left;
							textbox.Top=LeftInitializer;

							left = left + textbox.Width + ColumnSpace;

							if (elementCount == 0)
							{
								topPosition = textbox.Top + textbox.Height;
								TopInitializer += 25;
							}
							elementCount++;
							break;

						case "RENVAREXComboBox":
                        
							RENVAREXComboBox combobox=(RENVAREXComboBox)Ctrl.Current; 
							combobox.Left=left;
							combobox.Top=LeftInitializer;

							left = left + combobox.Width + ColumnSpace;

							if (elementCount == 0)
							{
								topPosition = combobox.Top + combobox.Height + 5;
								TopInitializer += 25;
							}
							elementCount++;
							break;

						case "RENVAREXBooleanType":
                        
							RENVAREXBooleanType booleanType=(RENVAREXBooleanType)Ctrl.Current; 
							booleanType.Left=left;
							booleanType.Top=LeftInitializer;

							left = left + booleanType.Width + ColumnSpace;

							if (elementCount == 0)
							{
								topPosition = booleanType.Top + booleanType.Height + 5;
								TopInitializer+=25;
							}
							elementCount++;
							break;

						case "RENVAREXButton":
                        
							RENVAREXButton ButtonControl=(RENVAREXButton)Ctrl.Current; 
							ButtonControl.Left = left;
							ButtonControl.Top = LeftInitializer + 5;

							if (elementCount == 0)
							{
								topPosition = ButtonControl.Top + ButtonControl.Height + 5;
								TopInitializer = topPosition + 5;
							}
							elementCount++;
							left+=ButtonControl.Width;
							break;

						case "RENVAREXDateTime":

							RENVAREXDateTime DatetimeControl=(RENVAREXDateTime)Ctrl.Current; 
							DatetimeControl.Left = left;
							DatetimeControl.Top = LeftInitializer + 5;

							if (left != leftValue)
							{
								topPosition = DatetimeControl.Top + DatetimeControl.Height + 5;
								TopInitializer = topPosition+15;
								elementCount = mElementColumns;
							}

							left = left + DatetimeControl.Width + ColumnSpace;
							break;

						case "RENVAREXRadioButton":
						
							RENVAREXRadioButton RadioButton=(RENVAREXRadioButton)Ctrl.Current; 
							RadioButton.Left = left;
							RadioButton.Top = LeftInitializer - 5;

							elementCount = mElementColumns;
							topPosition = RadioButton.Top + RadioButton.Height + 5;
							TopInitializer = topPosition+10;
							left = left + RadioButton.Width + 10;
							break;

						case "RENVAREXControlBox":
						
							RENVAREXControlBox ControlBox=(RENVAREXControlBox)Ctrl.Current; 
							ControlBox.Left = leftValue;
							ControlBox.Top = TopInitializer;

							elementCount = mElementColumns;
							topPosition = ControlBox.Top + ControlBox.Height + 5;
							TopInitializer = topPosition + 15;
							left=ControlBox.Width + 10;
							break;

						case "NBGxhtmlTextBox":
						
							NBGxhtmlTextBox xhtmlTextBox=(NBGxhtmlTextBox)Ctrl.Current; 
							xhtmlTextBox.Left = leftValue;
							xhtmlTextBox.Top = TopInitializer;

							elementCount = mElementColumns;
							topPosition = xhtmlTextBox.Top + xhtmlTextBox.Height + 5;
							TopInitializer = topPosition + 15;
							left = xhtmlTextBox.Width + 10;
							break;

						case "RENVAREXChoiceComboBox":
						
							RENVAREXChoiceComboBox loChoiceBox=(RENVAREXChoiceComboBox)Ctrl.Current; 
							loChoiceBox.Left = left;
							loChoiceBox.Top = LeftInitializer+5;
							
							elementCount = mElementColumns;
							topPosition = loChoiceBox.Top + loChoiceBox.Height + 5;
							TopInitializer = topPosition + 15;
							left=loChoiceBox.Width+10;
							break;

						case "RENVAREXComplexChoice":
						{
							RENVAREXComplexChoice ComplexChoiceBox = (RENVAREXComplexChoice)Ctrl.Current; 
							ComplexChoiceBox.Left = left;
							ComplexChoiceBox.Top = LeftInitializer - 5;
							
							left+=ComplexChoiceBox.Width+10;
							
							if (elementCount == 0)
							{
								topPosition = ComplexChoiceBox.Top + ComplexChoiceBox.Height + 5;
								TopInitializer += 25;
							}
							elementCount++;
							
							break;
						}
					}	// End of switch
					if (left > GroupBox.Width)
					{
						GroupBox.Width = left;
					}
					if (elementCount >= mElementColumns)
					{
						left=leftValue;
						LeftInitializer=TopInitializer;
						elementCount = 0;
					}
				}	// End of For Loop
				if (topPosition > GroupBox.Height)
				{
					GroupBox.Height = topPosition + 10;
				}
				// A choice box gets 5 extra width at the end, where a group box gets 10.
				GroupBox.Width = GroupBox.Width + 5;
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Insert control buttons
		/// </summary>
		private void InsertControlButtons()
		{
			try
			{
				// Adds Save, Close and Rename buttons straight onto the form, named cmdSave,
				// cmdClose and cmdRenameXml, grows the form by 15 and places all three on one line
				// two button heights above its bottom edge.
				RENVAREXButton CmdSave = new RENVAREXButton(GuiCollection, this);
				RENVAREXButton CmdClose = new RENVAREXButton(GuiCollection, this);
				RENVAREXButton CmdRename = new RENVAREXButton(GuiCollection, this);

				CmdSave.ForeColor = Color.Black;
				CmdClose.ForeColor = Color.Black;
				CmdRename.ForeColor = Color.Black;

				CmdSave.Name = "cmdSave";
				CmdSave.Text = "Save";
				GuiCollection.Controls.Add(CmdSave);
				CmdClose.Name = "cmdClose";
				CmdClose.Text = "Close";
				GuiCollection.Controls.Add(CmdClose);

				CmdRename.Name = "cmdRenameXml";
				CmdRename.Text = "Rename";
				CmdRename.Width = 75;
				GuiCollection.Controls.Add(CmdRename);

				GuiCollection.Height = GuiCollection.Height + 15;

				CmdSave.Top = GuiCollection.Height - (2 * CmdSave.Height);
				// Save ends 10 left of the centre and Close starts at it. Example: a form 400 wide
				// and a Save button 75 wide give Save.Left 115 and Close.Left 200; Rename sits 15
				// from the right edge.
				CmdSave.Left = (GuiCollection.Width / 2) - CmdSave.Width - 10;
				CmdClose.Top = GuiCollection.Height - (2 * CmdClose.Height);
				CmdClose.Left = GuiCollection.Width / 2;

				CmdRename.Top = GuiCollection.Height - (2 * CmdRename.Height);
				CmdRename.Left = GuiCollection.Width - CmdRename.Width - 15;

				CmdSave.BringToFront();
				CmdClose.BringToFront();

				if (!mRenameButton)
				{
					CmdRename.Visible = false;
				}
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Load xml file.
		/// </summary>
		/// <param name="XmlFileName">Name of the file XML.</param>
		/// <param name="XsdFileName">Name of the file XSD.</param>
		/// <param name="pDataDoc">The data document.</param>
		/// <returns>bool value.</returns>
		private bool LoadXmlFile(string XmlFileName, string XsdFileName, XmlDocument pDataDoc)
		{
			// Validates the data file against the schema and, when the read completes, loads it
			// into pDataDoc. Validation messages go through ValidationEventHandle into the runtime
			// error list without stopping the read, so a well-formed file that breaks schema rules
			// is still loaded; a malformed file or an unreadable schema gives false.
			XmlValidatingReader lpValidated=null;
			XmlTextReader loXMLData = null;
			XmlTextReader loSchemaReader = null;
			bool blnLoadOK = true;
			
		  try
		  {				
			    XmlSchemaCollection oSchemaCollection = new XmlSchemaCollection();

				loSchemaReader = new XmlTextReader(XsdFileName);
				loSchemaReader.XmlResolver = null;
				// The schema is read again from its file and keyed by the target namespace of the
				// already loaded mSchema.
				oSchemaCollection.Add(mSchema.TargetNamespace, loSchemaReader);

				loXMLData = new XmlTextReader(XmlFileName);
				// XmlValidatingReader validates each node as it is read; ValidationType.Schema,
				// set below, makes it use the schema collection.
				lpValidated = new XmlValidatingReader(loXMLData);
				lpValidated.Schemas.Add(oSchemaCollection);

				lpValidated.ValidationType=ValidationType.Schema;
				// Loading follows a full validating read, so the file is read a second time into
				// the document, again with no resolver.
				blnLoadOK = XmlValidate(lpValidated);
				if (blnLoadOK == true)
				{
					pDataDoc.XmlResolver = null;
					pDataDoc.Load(XmlFileName); 
				}
			}
			catch (XmlSchemaException loSchemaexception)
			{
				// The exception's message, line and column are recorded, and false is returned.
				setRunTimeErrorInfo(loSchemaexception.Message, loSchemaexception.LineNumber,loSchemaexception.LinePosition);
				blnLoadOK = false;
			}
			catch (XmlException loXMLException)
			{
				setRunTimeErrorInfo(loXMLException.Message, loXMLException.LineNumber,loXMLException.LinePosition);
				blnLoadOK = false;
			}
			finally
			{
				// Closing the validating reader also closes the text reader it wraps. The separate
				// schema reader is closed too.
				if (lpValidated != null)
				{
					lpValidated.Close();
				}
				if (loSchemaReader != null)
				{
					loSchemaReader.Close();
				}
			}
			return blnLoadOK;
		}

		/// <summary>
		/// Xml validate
		/// </summary>
		/// <param name="myXmlValidatingReader">My xml validating reader.</param>
		/// <returns>bool value.</returns>
		private bool XmlValidate(XmlValidatingReader myXmlValidatingReader)
		{
			try
			{
				// The handler is attached before the first Read so every message is caught. The
				// loop body is empty because Read itself drives validation, one node per call,
				// until the end of the file. A malformed file ends the read with XmlException,
				// recorded with its position, and false.
				myXmlValidatingReader.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(ValidationEventHandle);
				do
				{
				} 
					while(myXmlValidatingReader.Read());
				return true;
			}
			catch(XmlException loXMLException)
			{
				setRunTimeErrorInfo(loXMLException.Message, loXMLException.LineNumber, loXMLException.LinePosition);
			}
			catch(Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
			return false;
		}

		/// <summary>
		/// validationEventHandle
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The args.</param>
		private void ValidationEventHandle(object sender, ValidationEventArgs args)
		{
			// Runs once per validation message, warnings included, since severity is not checked.
			// Each message carrying an exception is recorded with line and column and raises
			// XQBValidationErrorEvent with empty arguments; the details are only in
			// RunTimeErrorInfo.
			XmlSchemaException myExc = args.Exception;

			if (myExc != null)
			{
				setRunTimeErrorInfo(myExc.Message, myExc.LineNumber, myExc.LinePosition);
				if (this.XQBValidationErrorEvent != null)
					this.XQBValidationErrorEvent(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Poulate Xml data
		/// </summary>
		/// <param name="ControlName">The control name.</param>
		/// <param name="node">The node.</param>
		/// <param name="bAddNewSet">if set to <c>true</c> [b add new set].</param>
		private void PopulateXMLData(string ControlName, XmlNode node, bool bAddNewSet)
		{
			try
			{
				// Puts the text of node into the control named ControlName; with bAddNewSet, a
				// matching group's element is first copied to add a repeat.
				ScanGuiCollection(ControlName, node, bAddNewSet);
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Scan gui collection.
		/// </summary>
		/// <param name="ControlName">Name of the control.</param>
		/// <param name="node">The node.</param>
		/// <param name="bAddNewSet">if set to <c>true</c> [b add new set].</param>
		/// <returns>bool value.</returns>
		private bool ScanGuiCollection(string ControlName, XmlNode node, bool bAddNewSet)
		{
			try
			{
				// Searches the form's direct controls in order and stops at the first match: a
				// text box, combo box or date picker whose Name equals ControlName ignoring case
				// gets node.InnerText, and each tab control is searched page by page. Example:
				// ControlName order_customer_name matches a control named Order_Customer_Name.
				// Returns false when nothing matches.
				IEnumerator Ctrl =  GuiCollection.Controls.GetEnumerator();
				Ctrl.Reset();

				for (int i = 0; i < GuiCollection.Controls.Count; i++)
				{
					Ctrl.MoveNext();

					string label = Ctrl.Current.GetType().Name;

					if (string.Compare(label, "RENVAREXTextBox") == 0) 
					{
						RENVAREXTextBox loTextBox=(RENVAREXTextBox)Ctrl.Current;
						if (string.Compare(loTextBox.Name.ToUpper(), ControlName.ToUpper()) != 0)
						{
							continue;
						}
						
						loTextBox.Text=node.InnerText;
						return true;
					}
					else if (string.Compare(label, "RENVAREXComboBox") == 0) 
					{
						RENVAREXComboBox loCombobox=(RENVAREXComboBox)Ctrl.Current;
						if (string.Compare(loCombobox.Name.ToUpper(), ControlName.ToUpper()) != 0)
						{
							continue;
						}
						loCombobox.Text=node.InnerText;
						return true;
					}
					else if (string.Compare(label, "RENVAREXDateTime") == 0) 
					{
						RENVAREXDateTime loDateTime=(RENVAREXDateTime)Ctrl.Current;
						if (string.Compare(loDateTime.Name.ToUpper(), ControlName.ToUpper()) != 0)
						{
							continue;
						}
						loDateTime.Text=node.InnerText;
						return true;
					}
					else if (string.Compare(label, "RENVAREXTabControl") == 0) 
					{
						RENVAREXTabControl oTabControl=(RENVAREXTabControl)Ctrl.Current;
						foreach(RENVAREXTabPage objTabPage in oTabControl.TabPages)
						{
							if (ScanTabPageComponents(objTabPage, ControlName, node, bAddNewSet) == true)
							{
								return true;
							}
						}
					}
				}	// End of For Loop
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
			return false;
		}

		/// <summary>
		/// Scan Tab page components
		/// </summary>
		/// <param name="pTabPage">The tab page.</param>
		/// <param name="ControlName">The control name.</param>
		/// <param name="node">The node.</param>
		/// <param name="bAddNewSet">if set to <c>true</c> [b add new set].</param>
		/// <returns>bool value.</returns>
		private bool ScanTabPageComponents(RENVAREXTabPage pTabPage, string ControlName, XmlNode node, bool bAddNewSet)
		{
			try
			{
				// Searches a tab page's direct controls the same way and recurses into group
				// boxes. When bAddNewSet is true and a group box's Name matches, the box's bound
				// element is deep-cloned and inserted before it in the data document, adding one
				// repeat, before the box is searched.
				IEnumerator Ctrl =  pTabPage.Controls.GetEnumerator();
				Ctrl.Reset();

				for (int i = 0; i < pTabPage.Controls.Count; i++)
				{
					Ctrl.MoveNext();

					string label = Ctrl.Current.GetType().Name;
					if (string.Compare(label, "RENVAREXTextBox") == 0) 
					{
						RENVAREXTextBox loTextBox=(RENVAREXTextBox)Ctrl.Current;
						if (string.Compare(loTextBox.Name.ToUpper(), ControlName.ToUpper()) != 0)
						{
							continue;
						}
						loTextBox.Text=node.InnerText;
						return true;
					}
					else if (string.Compare(label, "RENVAREXComboBox") == 0) 
					{
						RENVAREXComboBox loCombobox=(RENVAREXComboBox)Ctrl.Current;
						if (string.Compare(loCombobox.Name.ToUpper(), ControlName.ToUpper()) != 0)
						{
							continue;
						}
						loCombobox.Text=node.InnerText;
						return true;
					}
					else if (string.Compare(label, "RENVAREXGroupBox") == 0) 
					{
						RENVAREXGroupBox oGroupBox=(RENVAREXGroupBox)Ctrl.Current;
						if ((bAddNewSet == true) && (oGroupBox.Name.ToUpper() == ControlName.ToUpper()))
						{
							bool deep=true;
							// The deep clone copies the whole subtree, so the new sibling carries
							// every descendant of the bound element.
							XmlElement ele=(XmlElement) oGroupBox.mElement.CloneNode(deep);
							oGroupBox.mElement.ParentNode.InsertBefore(ele,oGroupBox.mElement);
						}
						if (ScanGroupBoxComponents(oGroupBox, ControlName, node, bAddNewSet) == false)
						{
							continue;
						}
						return true;
					}
					else if (string.Compare(label, "RENVAREXDateTime") == 0) 
					{
						RENVAREXDateTime loDateTime=(RENVAREXDateTime)Ctrl.Current;
						if (string.Compare(loDateTime.Name.ToUpper(), ControlName.ToUpper()) == 0)
						{
							loDateTime.Text = node.InnerText;
							return true;
						}
					}
				}	// End of For Loop
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
			return false;
		}

		/// <summary>
		/// Scan group box components
		/// </summary>
		/// <param name="GroupBox">The group box.</param>
		/// <param name="ControlName">The name of the control.</param>
		/// <param name="node">The node.</param>
		/// <param name="bAddNewSet">if set to <c>true</c> [b add new set].</param>
		/// <returns>bool value.</returns>
		private bool ScanGroupBoxComponents(RENVAREXGroupBox GroupBox, string ControlName, XmlNode node, bool bAddNewSet)
		{
			try
			{
				// Same search inside a group box, recursing into nested group boxes. A nested box
				// that matches with bAddNewSet has its element copied as above and then
				// ResetChildren called.
				IEnumerator Ctrl =  GroupBox.Controls.GetEnumerator();
				Ctrl.Reset();

				// GroupBox.mElement must have a parent node; otherwise the exception is recorded
				// and false returned.
				XmlElement newElement = (XmlElement)GroupBox.mElement.ParentNode.LastChild;
			
				for (int i = 0; i < GroupBox.Controls.Count; i++)
				{
					Ctrl.MoveNext();

					string label = Ctrl.Current.GetType().Name;
					
					if (string.Compare(label, "RENVAREXTextBox") == 0) 
					{
						RENVAREXTextBox loTextBox=(RENVAREXTextBox)Ctrl.Current;
						if (string.Compare(loTextBox.Name.ToUpper(), ControlName.ToUpper()) != 0)
						{
							continue;
						}

						loTextBox.Text=node.InnerText;
						return true;
					}
					else if (string.Compare(label, "RENVAREXComboBox") == 0) 
					{
						RENVAREXComboBox loCombobox=(RENVAREXComboBox)Ctrl.Current;
						if (string.Compare(loCombobox.Name.ToUpper(), ControlName.ToUpper()) != 0)
						{
							continue;
						}
						loCombobox.Text = node.InnerText;
						return true;
					}
					else if (string.Compare(label, "RENVAREXGroupBox") == 0) 
					{
						RENVAREXGroupBox oGroupBox=(RENVAREXGroupBox)Ctrl.Current;
						if ((bAddNewSet == true) && (oGroupBox.Name.ToUpper() == ControlName.ToUpper()))
						{
							bool deep=true;
							XmlElement ele=(XmlElement) oGroupBox.mElement.CloneNode(deep);
							oGroupBox.mElement.ParentNode.InsertBefore(ele,oGroupBox.mElement);
							oGroupBox.ResetChildren();
						}
						if (ScanGroupBoxComponents(oGroupBox, ControlName, node, bAddNewSet) == false)
						{
							continue;
						}
						return true;
					}
					else if (string.Compare(label, "RENVAREXDateTime") == 0) 
					{
						RENVAREXDateTime loDateTime=(RENVAREXDateTime)Ctrl.Current;
						if (string.Compare(loDateTime.Name.ToUpper(), ControlName.ToUpper()) == 0)
						{
							loDateTime.Text = node.InnerText;
							return true;
						}
					}
				}	// End of For Loop
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
			return false;
		}
	
		/// <summary>
		/// Remove last Node Name
		/// </summary>
		/// <param name="text">The text.</param>
		internal void removeLastNodeName(ref string text)
		{
			try
			{
				// Strips the last underscore and what follows, moving one level up the naming
				// chain built in ProcessElement. Example: Order_Customer_Name becomes
				// Order_Customer. A text with no underscore, or whose only underscore is its first
				// character, is left unchanged.
				if (text.Length != 0)
				{
					int pos = text.LastIndexOf('_');
					if (pos > 0)
					{
						text = text.Substring(0, pos);
					}
				}
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Set error info
		/// </summary>
		/// <param name="ErrorMessage">The error message.</param>
		internal void setRunTimeErrorInfo(string ErrorMessage)
		{			
			try
			{
				// Stores up to mMaxErrors minus 2 messages, then uses the last two slots for a
				// blank entry and an overflow notice. Example with mMaxErrors 100: counts 0 to 97
				// store messages; at 98 the blank goes in slot 98, the notice in slot 99 and the
				// counter ends at 101; later calls only add to the counter. Before CreateXML or
				// OpenXML the array is null, the exception is swallowed and the counter does not
				// change.
				if (this.mRuntimeErrorCounter < this.mMaxErrors-2)
				{
					this.mRunTimeErrorInfo[this.mRuntimeErrorCounter] = new RENVAREXRunTimeErrorInfo();
					this.mRunTimeErrorInfo[this.mRuntimeErrorCounter].mErrorMessage = ErrorMessage;
				}
				else if (this.mRuntimeErrorCounter == this.mMaxErrors-2)
				{
					this.mRunTimeErrorInfo[this.mRuntimeErrorCounter] = new RENVAREXRunTimeErrorInfo();
					this.mRunTimeErrorInfo[this.mRuntimeErrorCounter].mErrorMessage = " ";
					this.mRuntimeErrorCounter++;
				
					this.mRunTimeErrorInfo[this.mRuntimeErrorCounter] = new RENVAREXRunTimeErrorInfo();
					this.mRunTimeErrorInfo[this.mRuntimeErrorCounter].mErrorMessage = "More than 100 Errors found ";
					this.mRuntimeErrorCounter++;
				}
				this.mRuntimeErrorCounter++;
				return;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Set error info
		/// </summary>
		/// <param name="ErrorMessage">The error message.</param>
		/// <param name="LineNo">LineNo.</param>
		internal void setRunTimeErrorInfo(string ErrorMessage, int LineNo)
		{
			try
			{
				if (this.mRuntimeErrorCounter < this.mMaxErrors-2)
				{
					// Same slot rules as the single-argument overload, with the line number also
					// stored.
					this.mRunTimeErrorInfo[this.mRuntimeErrorCounter] = new RENVAREXRunTimeErrorInfo();
					this.mRunTimeErrorInfo[this.mRuntimeErrorCounter].mErrorMessage = ErrorMessage;
					this.mRunTimeErrorInfo[this.mRuntimeErrorCounter].mLineNumber = LineNo;
				}
				else if (this.mRuntimeErrorCounter == this.mMaxErrors-2)
				{
					this.mRunTimeErrorInfo[this.mRuntimeErrorCounter] = new RENVAREXRunTimeErrorInfo();
					this.mRunTimeErrorInfo[this.mRuntimeErrorCounter].mErrorMessage = " ";
					this.mRuntimeErrorCounter++;
				
					this.mRunTimeErrorInfo[this.mRuntimeErrorCounter] = new RENVAREXRunTimeErrorInfo();
					this.mRunTimeErrorInfo[this.mRuntimeErrorCounter].mErrorMessage = "More than 100 Errors found ";
					this.mRuntimeErrorCounter++;
				}
				this.mRuntimeErrorCounter++;
				return;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Set error info
		/// </summary>
		/// <param name="ErrorMessage">The error message.</param>
		/// <param name="LineNo">LineNo.</param>
		/// <param name="Pos">The position.</param>
		internal void setRunTimeErrorInfo(string ErrorMessage, int LineNo, int Pos)
		{
			try
			{
				if (this.mRuntimeErrorCounter < this.mMaxErrors-2)
				{
					// Same slot rules again, with both line and column stored.
					this.mRunTimeErrorInfo[this.mRuntimeErrorCounter] = new RENVAREXRunTimeErrorInfo();
					this.mRunTimeErrorInfo[this.mRuntimeErrorCounter].mErrorMessage = ErrorMessage;
					this.mRunTimeErrorInfo[this.mRuntimeErrorCounter].mLineNumber = LineNo;
					this.mRunTimeErrorInfo[this.mRuntimeErrorCounter].mColumnNumber = Pos;
				}
				else if (this.mRuntimeErrorCounter == this.mMaxErrors-2)
				{
					this.mRunTimeErrorInfo[this.mRuntimeErrorCounter] = new RENVAREXRunTimeErrorInfo();
					this.mRunTimeErrorInfo[this.mRuntimeErrorCounter].mErrorMessage = " ";
					this.mRuntimeErrorCounter++;
				
					this.mRunTimeErrorInfo[this.mRuntimeErrorCounter] = new RENVAREXRunTimeErrorInfo();
					this.mRunTimeErrorInfo[this.mRuntimeErrorCounter].mErrorMessage = "More than 100 Errors found ";
					this.mRuntimeErrorCounter++;
				}
				this.mRuntimeErrorCounter++;
				return;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Provide Anchor property to various controls in GUI collection.
		/// This would be helpful in resizing of Form
		/// </summary>
		private void AnchorControls()
		{
			try
			{
				// Anchoring on all four sides makes the main tab control and each of its pages
				// stretch with the form when it is resized.
				this.pTabControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | 
					AnchorStyles.Right| AnchorStyles.Top;

				// Every child of the tab control is taken as a TabPage.
				foreach(TabPage loPage in this.pTabControl.Controls)
				{
					loPage.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | 
						AnchorStyles.Right| AnchorStyles.Top;
				}
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Provides a file save event handler.
		/// </summary>
		internal virtual void OnFileSave(XQBFileSaveEventArgs e)
		{
			try
			{
				// Raises the event only when it has subscribers; an exception thrown by a
				// subscriber is recorded in the runtime error list and not passed on.
				if(this.XQBFileSaveEvent!=null)
					this.XQBFileSaveEvent(this,e);
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Provides a column change event handler.
		/// </summary>
		internal virtual void OnColumnChange(XQBColumnChangeEventArgs e)
		{
			try
			{
				// Same pattern as OnFileSave: raised only with subscribers, and a subscriber's
				// exception is recorded rather than passed on.
				if(this.XQBColumnChangeEvent!=null)
					this.XQBColumnChangeEvent(this,e);
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Get the Schema file name without .xsd without dir info
		/// </summary>
		/// <returns>Schema file name</returns>
		internal string GetXSDFileNameNoExt()
		{
			string lostrXSDFileNoExt="";
			try
			{
				// Drops the folder, then the last four characters, which are the extension when it
				// is .xsd. Example: schemas\order.xsd gives order. A name shorter than four
				// characters makes Remove throw; the error is recorded and the name is returned
				// with nothing removed.
				lostrXSDFileNoExt=Path.GetFileName(this.mXsdFilename);
				lostrXSDFileNoExt=lostrXSDFileNoExt.Remove(lostrXSDFileNoExt.Length-4,4);
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
			return lostrXSDFileNoExt;
		}

		/// <summary>
		/// Schema Target Namespace
		/// </summary>
		/// <returns>Target Namespace</returns>
		internal string GetSchemaTargetNameSpace()
		{
			string loTargetNS="";
			try
			{
				// Returns the loaded schema's target namespace, which is null for a schema without
				// one; before any schema is loaded the access fails, is recorded, and the empty
				// string is returned.
				loTargetNS=this.mSchema.TargetNamespace;
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
			return loTargetNS;
		}

		/// <summary>
		/// Static, so every instance shares one schema error store; ValidationCallbackOne writes it
		/// and CreateXML and OpenXML reset it.
		/// </summary>
		internal static int mSchemaCompilationErrorCounter;
		internal static RENVAREXSchemaErrorInfo[] mSchemaCompilationError;
		/// <summary>
		/// Per instance, rebuilt with mMaxErrors slots by CreateXML and OpenXML; null before either
		/// runs.
		/// </summary>
		internal RENVAREXRunTimeErrorInfo[] mRunTimeErrorInfo;

		/// <summary>
		/// The form being built; replaced by each BuildXMLSchemaStructure and set to null by
		/// DestroyGUI.
		/// </summary>
		internal NBGGUICollection GuiCollection;
		internal int mRuntimeErrorCounter = 0;
		/// <summary>
		/// Sets the length of both error arrays; setRunTimeErrorInfo reserves the last two slots.
		/// </summary>
		internal int mMaxErrors = 100;
		internal bool mRenameButton = true;
		internal bool mTextEditor = true;
		/// <summary>
		/// True only while OpenXML builds from a data file; BuildXMLSchemaStructure reads it to
		/// choose how the root element is found.
		/// </summary>
		internal bool mXmlParsingHandled = false;
		/// <summary>
		/// Set by CreateXML and OpenXML, always with a trailing backslash.
		/// </summary>
		internal string mDataFileLocations="";
		internal string mXmlFileName="";

		/// <summary>
		/// Global element table of the compiled schema, set by BuildXMLSchemaStructure and read by
		/// PreProcessAllElements.
		/// </summary>
		private XmlSchemaObjectTable oElements = null;
		/// <summary>
		/// Layout slots per row, two per field; NoOfElementColumns exposes half of it.
		/// </summary>
		private int mElementColumns = 4;
		/// <summary>
		/// DOM copy of the schema file, loaded by LoadXsdFile for XPath lookups.
		/// </summary>
		private XmlDocument mpSchemaDOMDoc = new System.Xml.XmlDocument();
		/// <summary>
		/// Gap in pixels after a label; ColumnSpace below is the gap after an input.
		/// </summary>
		private int LabelTextSpace = 3;
		private int ColumnSpace = 7;
		/// <summary>
		/// Built by LoadXsdFile, with the schema's target namespace bound to the prefix mivanor.
		/// </summary>
		internal XmlNamespaceManager mNameSpaceMgr;
		internal XmlSchema mSchema; 
		/// <summary>
		/// The main tab control, created with each new form; top-level complex children become its
		/// pages.
		/// </summary>
		private RENVAREXTabControl pTabControl;
 		/// <summary>
 		/// Height cap for tab pages; see MaxTabPageHeight.
 		/// </summary>
 		internal int mMaxTabPageHeight = 500;
		
  		internal Color mAttributeColor = Color.Blue;
        internal Color mComplexTypeColor = Color.Red;
        internal Color mReferenceColor = Color.Green;
		internal Color mOtherColor = Color.Black;

		/// <summary>
		/// Defaults for boolean fields: captions True and False, a combo box, and the first option
		/// selected.
		/// </summary>
		internal bool mBooleanTRUEFALSE= true;
		internal bool mBooleanTypeCombo= true;
		internal bool mDefaultBooleanValue= true;
		internal string mCulture= "English (United States)";

		// Application Registry path
		internal RENVAREXRegistry mRegistry = new RENVAREXRegistry();

		/// <summary>
		/// Compared with Evaluation when the form is sized in CalculateFormDimensions.
		/// </summary>
		internal string mLicenceStatus = "";
		internal string mSerialNumber = "";
		internal string mExpireVal = "";
		/// <summary>
		/// Upper-cased edition from the constructor; CreateXML and OpenXML check it again.
		/// </summary>
		internal string mEdition = "";
		/// <summary>
		/// Name of the complex type or element processed last, set by ProcessElement and
		/// ProcessComplexType.
		/// </summary>
		internal string mCurrentComplexTypeName="";
		/// <summary>
		/// Set by CreateXML; GetXSDFileNameNoExt derives the schema's base name from it.
		/// </summary>
		internal string mXsdFilename = "";

		/// <summary>
		/// Column change event
		/// </summary>
		public event XQBColumnChangeEventHandler XQBColumnChangeEvent;

		/// <summary>
		/// File save event.
		/// </summary>
		public event XQBFileSaveEventHandler XQBFileSaveEvent;

		/// <summary>
		/// Validation error event.
		/// </summary>
		public event XQBValidationErrorEventHandler XQBValidationErrorEvent;
	}

	
}		// End of Namespace
