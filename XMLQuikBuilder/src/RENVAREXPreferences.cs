/*
 * Holds the editor's display and behaviour preferences as properties whose Description, Category,
 * ReadOnly and TypeConverter attributes are read by property-browsing components. Colour,
 * control-choice, culture and slider values live in private fields with defaults and plain getters
 * and setters. The Project Details group has getters only and reads each value, at the moment it
 * is asked, from the SchemaProjectInfo of the SchemeApp given to the constructor. Three
 * StringConverter subclasses turn the string properties into drop-down lists limited to fixed
 * value sets.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;

namespace XMLQuikBuilder
{
	public class RENVAREXPreferences
	{
		/// <summary>
		/// Owner application; the Project Details getters go through it on every read, so they
		/// follow whichever project it currently holds.
		/// </summary>
		SchemeApp MainApp;
		public RENVAREXPreferences(SchemeApp App)
		{
			MainApp = App;
		}

		/// <summary>
		/// Exposed only through getMaxTabPageHeight and has no setter, so it stays 500.
		/// </summary>
		int mMaxTabPageHeight = 500;

		Color mAttributeColor = Color.Blue;

		[Description("sets the color for the attribute labels")]
		public Color AttributeColor
		{
			get
			{
				return mAttributeColor;
			}
			set
			{
				mAttributeColor = value;
			}
		}

		Color mComplexTypeColor = Color.Red;

		[Description("sets the color for the complex type labels")]
		public Color ComplexTypeColor
		{
			get
			{
				return mComplexTypeColor;
			}
			set
			{
				mComplexTypeColor = value;
			}
		}

		Color mReferenceColor = Color.Green;

		[Description("sets the color for the reference element labels")]
		public Color ReferenceColor
		{
			get
			{
				return mReferenceColor;
			}
			set
			{
				mReferenceColor = value;
			}
		}

		Color mOtherColor = Color.Black;

		[Description("sets the color for the other element labels")]
		public Color OtherColor
		{
			get
			{
				return mOtherColor;
			}
			set
			{
				mOtherColor = value;
			}
		}

		/// <summary>
		/// When chosen through a converter-aware editor, it must be one of the values
		/// SimpleTypeConvertor offers, COMBO or RADIO.
		/// </summary>
		string mBooleanTypeControl = "COMBO";

		[Description("sets the control to use for boolean types")]
		[TypeConverter(typeof(SimpleTypeConvertor))]
		public string BooleanTypeControl
		{
			get
			{
				return mBooleanTypeControl;
			}
			set
			{
				mBooleanTypeControl = value;
			}
		}

		string mDefaultBooleanValue = "Yes";

		[Description("sets the default boolean value")]
		[TypeConverter(typeof(BooleanTypeConvertor))]
		public string DefaultBooleanValue
		{
			get
			{
				return mDefaultBooleanValue;
			}
			set
			{
				mDefaultBooleanValue = value;
			}
		}

		/// <summary>
		/// Has no converter, so unlike the other string settings it accepts free text.
		/// </summary>
		string mBoolean = "YES/NO";

		[Description("sets the boolean")]
		public string Boolean
		{
			get
			{
				return mBoolean;
			}
			set
			{
				mBoolean = value;
			}
		}

		/// <summary>
		/// Read and written through a pair of methods rather than a property, so property browsers
		/// list neither it nor the tab page height.
		/// </summary>
		string mSliderDisplay = "LEFT";
		
		public void setSliderDisplay(string SliderDisplay)
		{
			this.mSliderDisplay = SliderDisplay;
		}

		public string getSliderDisplay()
		{
			return this.mSliderDisplay;
		}

		int mMaxHorizontalSliderWidth = 220;

		[Description("sets the maximum width of Tree and properties slider")]
		public int MaxHorizontalSliderWidth
		{
			get
			{
				return mMaxHorizontalSliderWidth;
			}
			set
			{
				mMaxHorizontalSliderWidth = value;
			}
		}

		int mMaxVerticalSliderHeight = 140;

		[Description("sets the maximum height of Error and compilation slider")]
		public int MaxVerticalSliderHeight
		{
			get
			{
				return mMaxVerticalSliderHeight;
			}
			set
			{
				mMaxVerticalSliderHeight = value;
			}
		}

		/// <summary>
		/// Stores a culture's English name, such as the default, rather than a culture code;
		/// CulturalInfoConvertor supplies the allowed names.
		/// </summary>
		string mCulture = "English (United States)";

		[Description("sets the Culture to use")]
		[TypeConverter(typeof(CulturalInfoConvertor))]
		public string Culture
		{
			get
			{
				return mCulture;
			}
			set
			{
				mCulture = value;
			}
		}

		public int getMaxTabPageHeight()
		{
			return mMaxTabPageHeight;
		}

		/// <summary>
		/// Has no setter; ReadOnly(true) also marks it as not editable for property browsers.
		/// </summary>
		[CategoryAttribute("Project Details"),
		Description("Schema Project name"),
		ReadOnlyAttribute(true)]
		public string ProjectName
		{
			get
			{
				return this.MainApp.SchemaProjectInfo.GetProjectName();
			}
		}

		[CategoryAttribute("Project Details"),
		Description("Schema Project directory"),
		ReadOnlyAttribute(true)]
		public string ProjectDirectory
		{
			get
			{
				return this.MainApp.SchemaProjectInfo.GetProjectDirectory();
			}
		}

		[CategoryAttribute("Project Details"),
		Description("Xml file locations"),
		ReadOnlyAttribute(true)]
		public string DataFileLocations
		{
			get
			{
				return this.MainApp.SchemaProjectInfo.GetDataFileLocations();
			}				
		}

		[CategoryAttribute("Project Details"),
		Description("Xsd schema file"),
		ReadOnlyAttribute(true)]
		public string SchemaFile
		{
			get
			{
				return this.MainApp.SchemaProjectInfo.GetSchemaFile();
			}
		}

		[CategoryAttribute("Project Details"),
		Description("Xml data file"),
		ReadOnlyAttribute(true)]
		public string XmlFileName
		{
			get
			{
				return this.MainApp.SchemaProjectInfo.GetXmlFileName();
			}	
		}
	}

	public class CulturalInfoConvertor : StringConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			CultureInfo [] info;
			
			// AllCultures includes both neutral and specific cultures, so the list holds both, for
			// example English and English (United States).
			info = CultureInfo.GetCultures(CultureTypes.AllCultures);

			// Holds one name per culture, filled in the same order the cultures are returned.
			string[] s = new string[info.Length];

			int index = 0;
			foreach(CultureInfo ci in info)
			{
				s[index] = ci.EnglishName;
				index++;
			}

			return new TypeConverter.StandardValuesCollection(s);
		}

		/// <summary>
		/// Returning true makes the list exclusive, so property browsers offer the listed names as
		/// a closed drop-down instead of an editable box.
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}
	}

	public class SimpleTypeConvertor : StringConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			string [] BooleanTypeControlNames = {"COMBO", "RADIO"};

			return new TypeConverter.StandardValuesCollection(BooleanTypeControlNames);
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}
	}

	public class BooleanTypeConvertor : StringConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			PropertyDescriptor descriptor = context.PropertyDescriptor;

			// Fixed pair of choices that includes the Yes default of DefaultBooleanValue.
			string [] BooleanTypes = {"Yes", "No"};

			return new TypeConverter.StandardValuesCollection(BooleanTypes);
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
