/*
 * Turns an XML Schema simple type restriction into the input control for one element or attribute,
 * with a label in front of it. Both entry points first ask CreateEnumerationCombo for a combo box
 * of enumeration values. Without one, the ordinary path hands the base datatype to ProcessDataType
 * and then fits the numeric facets onto the text box it added, while the choice path builds a date
 * control or text box itself. Each control is named after its container and added, label first, to
 * the group box, or to GuiCollection when there is no group box.
 */
namespace XMLQuikBuilderLib 
{
	using System;
	using System.Globalization;
	using System.Windows.Forms;
	using System.Xml;
	using System.Xml.Schema;
	using ObreVia;

	/// <summary>
	/// XMLGUIComponent: controls for restricted simple types
	/// </summary>
	public partial class XMLGUIComponent
	{
		/// <summary>
		/// Process restriction for simple type. An enumeration becomes a combo box of its values;
		/// anything else gets the control of its base datatype, with the numeric facets on the text box.
		/// </summary>
		private void ProcessRestrictionForSimpleType(XmlSchemaSimpleTypeRestriction restriction,RENVAREXTabPage pTabPage,RENVAREXGroupBox pGroupBox,string controlName,XmlNodeType controlType,bool bRequired, string DefaultValue, string ElementNameSpace,NAMESPACE_TYPE ElementNSType)
		{
			// Any exception, including a facet value that cannot be parsed as a number, goes to
			// setRunTimeErrorInfo instead of reaching the caller, and controls already added stay
			// in place.
			try
			{
				RENVAREXComboBox loComboBox = CreateEnumerationCombo(restriction, DefaultValue);
				if (loComboBox == null)
				{
					// This is the collection that ProcessDataType adds to, so comparing its count
					// before and after the call shows whether it added a control.
					Control.ControlCollection loControls = (pGroupBox == null) ? GuiCollection.Controls : pGroupBox.Controls;
					int loCount = loControls.Count;
					ProcessDataType(((XmlSchemaSimpleType)restriction.Parent).Datatype, controlType, pTabPage, pGroupBox, controlName, bRequired, DefaultValue, "", ElementNameSpace, ElementNSType, true);
					// The last control is taken to be the input control; if it is not a
					// RENVAREXTextBox, the cast yields null and no bounds are applied.
					if (loControls.Count > loCount)
					{
						SetNumericFacets(loControls[loControls.Count - 1] as RENVAREXTextBox, restriction);
					}
					return;
				}
				if (pGroupBox == null)
				{
					// The name joins the container name and the control name, so a container
					// "Order" with controlName "Colour" gives "Order_Colour".
					loComboBox.Name = GuiCollection.Name + "_" + controlName;
					// The label is added before the combo box so that it comes first in the
					// container.
					GuiCollection.AddControl(CreateSimpleTypeLabel(controlName, controlType), controlType, controlName, ElementNameSpace, ElementNSType);
					GuiCollection.AddControl(loComboBox, controlType, controlName, ElementNameSpace, ElementNSType);
				}
				else
				{
					loComboBox.Name = pGroupBox.Name + "_" + controlName;
					pGroupBox.AddControl(CreateSimpleTypeLabel(controlName, controlType), controlType, controlName, ElementNameSpace, ElementNSType, true);
					pGroupBox.AddControl(loComboBox, controlType, controlName, ElementNameSpace, ElementNSType, true);
				}
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// Process choice restriction for simple type: as above, for an option of a choice.
		/// </summary>
		private void ProcessChoiceRestrictionForSimpleType(XmlSchemaSimpleTypeRestriction restriction,RENVAREXTabPage pTabPage,RENVAREXChoiceGroupBox pGroupBox,string controlName,XmlNodeType controlType,bool bRequired, string DefaultValue, string ElementNameSpace,NAMESPACE_TYPE ElementNSType)
		{
			try
			{
				Control loControl = CreateEnumerationCombo(restriction, DefaultValue);
				if (loControl == null)
				{
					XmlSchemaDatatype loDatatype = ((XmlSchemaSimpleType)restriction.Parent).Datatype;
					// Value types that map to DateTime get a date control, which takes no facets
					// and no required flag.
					if (loDatatype.ValueType == typeof(DateTime))
					{
						loControl = new RENVAREXDateTime(this, GuiCollection);
					}
					else
					{
						// The type tag is the CLR value type's name in upper case, so xs:decimal
						// gives "DECIMAL" and xs:string gives "STRING".
						RENVAREXTextBox loTextBox = new RENVAREXTextBox(this, GuiCollection, loDatatype.ValueType.Name.ToUpper());
						loTextBox.mbRequiredFlag = bRequired;
						SetNumericFacets(loTextBox, restriction);
						loControl = loTextBox;
					}
				}
				if (pGroupBox == null)
				{
					loControl.Name = GuiCollection.Name + "_" + controlName;
					GuiCollection.AddControl(CreateSimpleTypeLabel(controlName, controlType), controlType, controlName, ElementNameSpace, ElementNSType);
					GuiCollection.AddControl(loControl, controlType, controlName, ElementNameSpace, ElementNSType);
				}
				else
				{
					loControl.Name = pGroupBox.Name + "_" + controlName;
					pGroupBox.AddControl(CreateSimpleTypeLabel(controlName, controlType), controlType, controlName, ElementNameSpace, ElementNSType, true);
					pGroupBox.AddControl(loControl, controlType, controlName, ElementNameSpace, ElementNSType, true);
				}
			}
			catch (Exception exc)
			{
				setRunTimeErrorInfo(exc.Message);
			}
		}

		/// <summary>
		/// A combo box holding the enumeration values, or null when the restriction has none.
		/// </summary>
		private RENVAREXComboBox CreateEnumerationCombo(XmlSchemaSimpleTypeRestriction restriction, string DefaultValue)
		{
			RENVAREXComboBox loComboBox = null;
			foreach (XmlSchemaFacet loFacet in restriction.Facets)
			{
				if (loFacet is XmlSchemaEnumerationFacet)
				{
					// The box is created on the first enumeration facet, so the method returns
					// null only when there are none. Values are added in facet order, and
					// duplicates are kept.
					if (loComboBox == null)
					{
						loComboBox = new RENVAREXComboBox(this, GuiCollection);
						// A null default is stored as an empty string.
						loComboBox.mDefaultValue = (DefaultValue == null) ? "" : DefaultValue;
					}
					loComboBox.Items.Add(loFacet.Value);
				}
			}
			return loComboBox;
		}

		/// <summary>
		/// The label in front of a simple type control, coloured as ProcessDataType colours it.
		/// </summary>
		private RENVAREXLabelBox CreateSimpleTypeLabel(string controlName, XmlNodeType controlType)
		{
			RENVAREXLabelBox loLabel = new RENVAREXLabelBox(this);
			// Only attribute labels are recoloured; element labels keep their default colour.
			if (controlType == XmlNodeType.Attribute)
			{
				loLabel.ForeColor = this.AttributeColor;
			}
			loLabel.Height = 25;
			loLabel.Width = 130;
			loLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			loLabel.Text = controlName;
			return loLabel;
		}

		/// <summary>
		/// Copies the numeric facets into the fields that the text box validates against.
		/// </summary>
		private void SetNumericFacets(RENVAREXTextBox pTextBox, XmlSchemaSimpleTypeRestriction restriction)
		{
			// A null arrives here when the last control that ProcessDataType added is not a text
			// box.
			if (pTextBox == null)
			{
				return;
			}
			XmlTypeCode loTypeCode = ((XmlSchemaSimpleType)restriction.Parent).Datatype.TypeCode;
			// The flag is set for both positiveInteger and nonNegativeInteger and cleared for
			// every other type code.
			pTextBox.mbPositiveValueFlag = (loTypeCode == XmlTypeCode.PositiveInteger) || (loTypeCode == XmlTypeCode.NonNegativeInteger);
			// Facets are read in schema order, so a second facet of the same kind overwrites the
			// first. Other facets, such as length, pattern and fractionDigits, are skipped here.
			foreach (XmlSchemaFacet loFacet in restriction.Facets)
			{
				if (loFacet is XmlSchemaMaxInclusiveFacet)
				{
					pTextBox.mbMaxInclusiveFlag = true;
					// Parsing with the invariant culture reads "2.5" the same way under any
					// locale. A value that double.Parse cannot read throws FormatException, which
					// the callers' catch records.
					pTextBox.mMaxInclusive = double.Parse(loFacet.Value, CultureInfo.InvariantCulture);
				}
				else if (loFacet is XmlSchemaMinInclusiveFacet)
				{
					pTextBox.mbMinInclusiveFlag = true;
					pTextBox.mMinInclusive = double.Parse(loFacet.Value, CultureInfo.InvariantCulture);
				}
				else if (loFacet is XmlSchemaMaxExclusiveFacet)
				{
					pTextBox.mbMaxExclusiveFlag = true;
					pTextBox.mMaxExclusive = double.Parse(loFacet.Value, CultureInfo.InvariantCulture);
				}
				else if (loFacet is XmlSchemaMinExclusiveFacet)
				{
					pTextBox.mbMinExclusiveFlag = true;
					pTextBox.mMinExclusive = double.Parse(loFacet.Value, CultureInfo.InvariantCulture);
				}
				else if (loFacet is XmlSchemaTotalDigitsFacet)
				{
					pTextBox.mbTotalDigitsFlag = true;
					// totalDigits is a whole count, so it is read with int.Parse.
					pTextBox.mTotalDigits = int.Parse(loFacet.Value, CultureInfo.InvariantCulture);
				}
			}
		}
	}
}
