/*
 * Drives forms generated from XML Schemas from end to end, using xUnit. Each test builds a
 * component in its own temporary folder, either from data/order.xsd or from schema text written to
 * disk. It finds input controls by reading their private mDataNode binding through reflection,
 * types by setting Text and raising the lost-focus handler, and clicks buttons by name. It then
 * reloads the saved file and checks its XML. Every test body runs inside Gui.Run, and any modal
 * dialog that the next step will open is answered beforehand through Gui.Answer, with a callback
 * that presses one of its buttons.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using XMLQuikBuilderLib;
using Xunit;

namespace XMLQuikBuilder.Tests
{
	public class FormGeneratorTests
	{
		/// <summary>
		/// The path is resolved against the current directory when the type is initialised.
		/// </summary>
		static readonly string Schema = Path.GetFullPath("data/order.xsd");
		/// <summary>
		/// xUnit creates a new class instance for each test, so every test gets a fresh folder,
		/// named by a GUID in "N" form (32 hex digits, no dashes). File numbering and saved files
		/// therefore start clean in each test.
		/// </summary>
		readonly string folder = Path.Combine(Path.GetTempPath(), "xqb-" + Guid.NewGuid().ToString("N"));

		public FormGeneratorTests()
		{
			Directory.CreateDirectory(folder);
		}

		/// <summary>
		/// A new data file from the schema: the root element picker is answered with OK.
		/// </summary>
		XMLGUIComponent Create()
		{
			XMLGUIComponent component = new XMLGUIComponent("STUDIO_EDITION_KEY");
			// The answer is registered before CreateXML because the root element picker is modal
			// and would otherwise block the call.
			Gui.Answer(picker => Gui.Press(picker, "OK"));
			// With an empty file name, CreateXML chooses the name itself; the first test expects
			// Order1.xml.
			Assert.True(component.CreateXML(Schema, folder, ""));
			// The form is shown first because PerformClick and Focus act only on visible controls.
			component.GUI().Show();
			return component;
		}

		/// <summary>
		/// Holds one value for each element the tests read.
		/// FacetsSchemaErrorsAndInvalidDataAreReported derives an invalid copy of it by replacing
		/// "&lt;Quantity&gt;3&lt;".
		/// </summary>
		const string Valid = "<Order id=\"B-1\"><Customer>Bob</Customer><Quantity>3</Quantity><Colour>Red</Colour><Shipped>2023-01-02</Shipped><Gift>true</Gift><Item><Name>Pen</Name><Price>5</Price></Item><Delivery><Post>Box 9</Post></Delivery></Order>";

		XMLGUIComponent Open(string xml)
		{
			File.WriteAllText(Path.Combine(folder, "saved.xml"), xml);
			XMLGUIComponent component = new XMLGUIComponent("INTERNAL_EDITION_KEY");
			Assert.True(component.OpenXML(Schema, folder, "saved.xml"));
			component.GUI().Show();
			return component;
		}

		/// <summary>
		/// The input control of type T bound to the XML node with this name.
		/// </summary>
		static T Input<T>(Control parent, string node) where T : Control
		{
			// Searches depth first and returns the first match in Controls order, or null when
			// nothing matches. After cmdNew, cmdNext or cmdDelete, the match is therefore
			// whichever control now holds that node name.
			foreach (Control control in parent.Controls)
			{
				FieldInfo field = control.GetType().GetField("mDataNode", BindingFlags.NonPublic | BindingFlags.Instance);
				// The field is read only from controls of type T, but every control, T or not, is
				// still searched for children, so inputs inside group boxes are found.
				XmlNode bound = (control is T && field != null) ? (XmlNode)field.GetValue(control) : null;
				// LocalName ignores any prefix, and it matches attributes such as "id" as well as
				// elements.
				if (bound != null && bound.LocalName == node)
					return (T)control;
				T inner = Input<T>(control, node);
				if (inner != null)
					return inner;
			}
			return null;
		}

		/// <summary>
		/// Types into a field and leaves it, which is when the field writes its node.
		/// </summary>
		static void Type(Control control, string text)
		{
			control.Text = text;
			// OnLostFocus is protected, so it is reached through reflection. Invoke dispatches
			// virtually, so the control's own override runs if it has one.
			typeof(Control).GetMethod("OnLostFocus", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		/// <summary>
		/// Find searches all descendants by Name. A missing name throws IndexOutOfRangeException,
		/// and a control that is not a Button throws InvalidCastException.
		/// </summary>
		static void Click(Form form, string name)
		{
			((Button)form.Controls.Find(name, true)[0]).PerformClick();
		}

		/// <summary>
		/// A form from this schema text: a new data file when xml is null, else this data file.
		/// </summary>
		XMLGUIComponent Build(string xsd, string xml)
		{
			// Every Build call in a test writes the same file names, so each call replaces the
			// previous schema and data.
			string schema = Path.Combine(folder, "Inline.xsd");
			File.WriteAllText(schema, xsd);
			XMLGUIComponent component = new XMLGUIComponent("STUDIO_EDITION_KEY");
			if (xml == null)
			{
				Gui.Answer(picker => Gui.Press(picker, "OK"));
				Assert.True(component.CreateXML(schema, folder, ""));
			}
			else
			{
				File.WriteAllText(Path.Combine(folder, "inline.xml"), xml);
				Assert.True(component.OpenXML(schema, folder, "inline.xml"));
			}
			component.GUI().Show();
			return component;
		}

		XmlDocument Saved(XMLGUIComponent component)
		{
			XmlDocument doc = new XmlDocument();
			// XMLFileName is a bare file name, so it is joined with the test folder.
			doc.Load(Path.Combine(folder, component.XMLFileName));
			return doc;
		}

		[Fact]
		public void CreateXMLBuildsFormAndSavesTypedValues()
		{
			Gui.Run(() =>
			{
				XMLGUIComponent component = Create();
				Assert.Equal(0, component.RunTimeErrorCount);
				string saved = null;
				// The handler is attached before the save so that the event's file name is
				// captured.
				component.XQBFileSaveEvent += (sender, e) => saved = e.FileName;
				Form gui = component.GUI();

				Type(Input<TextBox>(gui, "Customer"), "Ann");
				Type(Input<TextBox>(gui, "Quantity"), "42");
				Type(Input<TextBox>(gui, "id"), "A-7");
				Type(Input<TextBox>(gui, "Price"), "12");
				ComboBox colour = Input<ComboBox>(gui, "Colour");
				// The items follow the enumeration facets in schema order.
				Assert.Equal(new[] { "Red", "Blue" }, colour.Items.Cast<string>());
				colour.SelectedItem = "Blue";
				// Selecting the item alone writes nothing; leaving the box with the same text is
				// what stores it.
				Type(colour, "Blue");
				Type(Input<ComboBox>(gui, "Gift"), "False");
				DateTimePicker shipped = Input<DateTimePicker>(gui, "Shipped");
				shipped.Value = new DateTime(2024, 5, 17);
				// Leaving the picker with its own Text raises the write without changing the
				// value; the date is saved in xs:date form, so 17 May 2024 becomes "2024-05-17".
				Type(shipped, shipped.Text);
				Click(gui, "cmdSave");

				// The third argument makes the comparison ignore case.
				Assert.Equal("Order1.xml", component.XMLFileName, true);
				Assert.NotNull(saved);
				XmlElement order = Saved(component).DocumentElement;
				Assert.Equal("A-7", order.GetAttribute("id"));
				Assert.Equal("Ann", order["Customer"].InnerText);
				Assert.Equal("42", order["Quantity"].InnerText);
				Assert.Equal("Blue", order["Colour"].InnerText);
				Assert.Equal("2024-05-17", order["Shipped"].InnerText);
				// The boolean combo writes the text that was typed, with its capital letter.
				Assert.Equal("False", order["Gift"].InnerText);
				Assert.Equal("12", order["Item"]["Price"].InnerText);
				component.DestroyGUI();

				// the next new file beside it is numbered on, past any number a file has
				XMLGUIComponent second = Create();
				Assert.Equal("Order2.xml", second.XMLFileName, true);
				second.GUI().Dispose();
				// Order1.xml is renamed Order2.xml, so the highest number present is 2. The next
				// name is then Order3, not a number based on the count of files, which is still
				// one.
				File.Move(Path.Combine(folder, component.XMLFileName), Path.Combine(folder, component.XMLFileName.Replace("1", "2")));
				XMLGUIComponent third = Create();
				Assert.Equal("Order3.xml", third.XMLFileName, true);
				third.GUI().Dispose();
			});
		}

		[Fact]
		public void PickerCancelAbortsCreateXML()
		{
			Gui.Run(() =>
			{
				XMLGUIComponent component = new XMLGUIComponent("STUDIO_EDITION_KEY");
				Gui.Answer(picker => Gui.Press(picker, "Cancel"));
				Assert.False(component.CreateXML(Schema, folder, "x.xml"));
				// The cancellation is the last recorded error, at index count minus one.
				Assert.Equal("Action Cancelled", component.RunTimeErrorInfo[component.RunTimeErrorCount - 1].mErrorMessage);
			});
		}

		[Fact]
		public void OpenXMLShowsValuesAndSavesChanges()
		{
			Gui.Run(() =>
			{
				XMLGUIComponent component = Open(Valid);
				Form gui = component.GUI();
				Assert.Equal(0, component.RunTimeErrorCount);
				Assert.Equal("Bob", Input<TextBox>(gui, "Customer").Text);
				DateTimePicker shipped = Input<DateTimePicker>(gui, "Shipped");
				Assert.Equal(new DateTime(2023, 1, 2), shipped.Value);
				// Leaving the picker rewrites its node; the assertion after the save shows that
				// the date round-trips unchanged as "2023-01-02".
				Type(shipped, shipped.Text);
				Assert.Equal("Red", Input<ComboBox>(gui, "Colour").Text);
				Assert.Equal("Pen", Input<TextBox>(gui, "Name").Text);

				Type(Input<TextBox>(gui, "Customer"), "Carol");
				Click(gui, "cmdSave");

				XmlElement order = Saved(component).DocumentElement;
				Assert.Equal("Carol", order["Customer"].InnerText);
				Assert.Equal("2023-01-02", order["Shipped"].InnerText);
				// Delivery is never touched, so this checks that untouched content survives the
				// save.
				Assert.Equal("Box 9", order["Delivery"]["Post"].InnerText);
				component.DestroyGUI();

				// a data file that is not well formed gives no form to save over it
				File.WriteAllText(Path.Combine(folder, "broken.xml"), "<Order><Customer>Bob</Order>");
				XMLGUIComponent broken = new XMLGUIComponent("STUDIO_EDITION_KEY");
				Assert.False(broken.OpenXML(Schema, folder, "broken.xml"));
				Assert.Null(broken.GUI());
				// The parser's message names Customer, the element whose end tag never came.
				Assert.Contains("Customer", broken.RunTimeErrorInfo[0].mErrorMessage);
			});
		}

		[Fact]
		public void FacetsSchemaErrorsAndInvalidDataAreReported()
		{
			Gui.Run(() =>
			{
				// a value over maxInclusive is refused with a message and not written
				XMLGUIComponent component = Create();
				TextBox quantity = Input<TextBox>(component.GUI(), "Quantity");
				// Accepting 50 first gives the node a known value, so the refusal below can be
				// checked against it.
				Type(quantity, "50");
				string message = null;
				// The callback captures the message box's Text and dismisses it, so the refusing
				// Type call returns.
				Gui.Answer(box => { message = box.Text; return Gui.Press(box, "OK"); });
				Type(quantity, "150");
				Assert.NotNull(message);
				// The node still holds 50, which shows that the refused 150 was never written.
				Assert.Equal("50", ((XmlNode)quantity.GetType().GetField("mDataNode", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(quantity)).InnerText);
				Type(quantity, "100");
				// a whole number past the range of int is checked as well; the refusal above left
				// the focus in the box, so it moves on first, and the answer types a valid value,
				// so that no focus change asks again
				Input<TextBox>(component.GUI(), "Customer").Focus();
				message = null;
				Gui.Answer(box => { message = box.Text; quantity.Text = "100"; return Gui.Press(box, "OK"); });
				// 99999999999 is larger than int.MaxValue (2147483647).
				Type(quantity, "99999999999");
				Assert.NotNull(message);
				TextBox price = Input<TextBox>(component.GUI(), "Price");
				message = null;
				Gui.Answer(box => { message = box.Text; return Gui.Press(box, "OK"); });
				// Price refuses 12345, which shows that its facets are applied to its text box.
				Type(price, "12345");
				Assert.NotNull(message);
				price.Text = "1234";
				component.GUI().Dispose();

				// a schema with an error fills SchemaCompilationError
				string broken = Path.Combine(folder, "broken.xsd");
				File.WriteAllText(broken, "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"A\" type=\"xs:nosuch\"/></xs:schema>");
				XMLGUIComponent bad = new XMLGUIComponent("STUDIO_EDITION_KEY");
				// Cancel is registered in case a picker appears; only the compilation errors are
				// checked afterwards.
				Gui.Answer(picker => Gui.Press(picker, "Cancel"));
				bad.CreateXML(broken, folder, "");
				Assert.True(bad.SchemaCompilationErrorCount > 0);
				Assert.Contains("nosuch", bad.SchemaCompilationError[0].mErrorMessage);

				// a valid data file opens with no messages; an invalid value is named with its line
				// and raises the validation event
				foreach (string xml in new[] { Valid, Valid.Replace("<Quantity>3<", "\n<Quantity>150<") })
				{
					File.WriteAllText(Path.Combine(folder, "checked.xml"), xml);
					XMLGUIComponent opened = new XMLGUIComponent("STUDIO_EDITION_KEY");
					int raised = 0;
					opened.XQBValidationErrorEvent += (sender, e) => { Assert.Same(opened, sender); raised++; };
					opened.OpenXML(Schema, folder, "checked.xml");
					// A valid file raises no event. The invalid file raises one, and each raise
					// matches exactly one run-time error.
					Assert.Equal(xml == Valid ? 0 : 1, raised);
					Assert.Equal(raised, opened.RunTimeErrorCount);
					if (raised > 0)
					{
						Assert.Contains("'Quantity'", opened.RunTimeErrorInfo[0].mErrorMessage);
						Assert.Equal(2, opened.RunTimeErrorInfo[0].LineNumber);
					}
					opened.DestroyGUI();
				}
			});
		}

		[Fact]
		public void ControlBoxAddsAndDeletesRepeatedElements()
		{
			Gui.Run(() =>
			{
				XMLGUIComponent component = Create();
				Form gui = component.GUI();
				Type(Input<TextBox>(gui, "Name"), "First");
				// After cmdNew, the Name field is bound to the new item, which is why "Second"
				// ends up in items[1].
				Click(gui, "cmdNew");
				Type(Input<TextBox>(gui, "Name"), "Second");
				Click(gui, "cmdSave");
				// the new item follows the last item, in the schema's order
				XmlElement order = Saved(component).DocumentElement;
				Assert.Equal("Customer Quantity Colour Shipped Gift Item Item Delivery", string.Join(" ", order.ChildNodes.Cast<XmlNode>().Select(node => node.Name)));
				XmlNodeList items = order.SelectNodes("Item");
				Assert.Equal("First", items[0]["Name"].InnerText);
				Assert.Equal("Second", items[1]["Name"].InnerText);

				// after a Delete the form shows a remaining item, and typing lands in it
				Click(gui, "cmdDelete");
				// The deleted item was the current one, "Second", so the form falls back to
				// "First".
				Assert.Equal("First", Input<TextBox>(gui, "Name").Text);
				Type(Input<TextBox>(gui, "Name"), "Kept");
				Click(gui, "cmdSave");
				items = Saved(component).DocumentElement.SelectNodes("Item");
				Assert.Equal(1, items.Count);
				Assert.Equal("Kept", items[0]["Name"].InnerText);
				component.DestroyGUI();
			});
		}

		[Fact]
		public void RepeatedSetsCarryTheirNestedGroups()
		{
			Gui.Run(() =>
			{
				// Detail and Size are laid out in tab strips inside the Book box
				const string Shelf = "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"Shelf\"><xs:complexType><xs:sequence><xs:element name=\"Book\" maxOccurs=\"9\"><xs:complexType><xs:sequence><xs:element name=\"Title\" type=\"xs:string\"/><xs:element name=\"Detail\"><xs:complexType><xs:sequence><xs:element name=\"Pages\" type=\"xs:string\"/><xs:element name=\"Size\"><xs:complexType><xs:sequence><xs:element name=\"Width\" type=\"xs:string\"/></xs:sequence></xs:complexType></xs:element></xs:sequence></xs:complexType></xs:element></xs:sequence></xs:complexType></xs:element></xs:sequence></xs:complexType></xs:element></xs:schema>";
				// Each Book holds Detail, and Detail holds Size, so each record carries groups two
				// levels deep.
				XMLGUIComponent component = Build(Shelf, "<Shelf><Book><Title>A</Title><Detail><Pages>1</Pages><Size><Width>10</Width></Size></Detail></Book><Book><Title>B</Title><Detail><Pages>2</Pages><Size><Width>20</Width></Size></Detail></Book></Shelf>");
				Form gui = component.GUI();
				// the next record fills the nested groups, two levels down
				Click(gui, "cmdNext");
				Assert.Equal("2", Input<TextBox>(gui, "Pages").Text);
				Assert.Equal("20", Input<TextBox>(gui, "Width").Text);

				// a new record has its nested groups, and typing lands in them
				Click(gui, "cmdNew");
				// The new record's Width starts empty.
				Assert.Equal("", Input<TextBox>(gui, "Width").Text);
				Type(Input<TextBox>(gui, "Width"), "30");
				// a copy keeps them with their values, an inserted record has them empty
				Gui.Answer(box => Gui.Press(box, "OK"));
				Click(gui, "cmdCopy");
				Click(gui, "cmdInsert");
				Click(gui, "cmdSave");
				XmlNodeList books = Saved(component).DocumentElement.SelectNodes("Book");
				// The inserted record's Width is empty, which shows up as the double space in the
				// joined string. Trim removes whitespace around each value.
				Assert.Equal("10 20  30 30", string.Join(" ", books.Cast<XmlNode>().Select(book => book.SelectSingleNode("Detail/Size/Width").InnerText.Trim())));
				component.DestroyGUI();
			});
		}

		[Fact]
		public void OpenXMLBindsFieldsOfEverySchemaForm()
		{
			Gui.Run(() =>
			{
				// a schema written with the XML Schema namespace as its default
				XMLGUIComponent component = Build("<schema xmlns=\"http://www.w3.org/2001/XMLSchema\"><element name=\"Order\"><complexType><sequence><element name=\"Customer\" type=\"string\"/><element name=\"Item\"><complexType><sequence><element name=\"Name\" type=\"string\"/></sequence></complexType></element></sequence></complexType></element></schema>",
					"<Order><Customer>Bob</Customer><Item><Name>Pen</Name></Item></Order>");
				Assert.Equal(0, component.RunTimeErrorCount);
				Assert.Equal("Pen", Input<TextBox>(component.GUI(), "Name").Text);
				component.DestroyGUI();

				// XHTML in a group whose name holds "_", and on the form itself, each after a comment
				const string Xhtml = "<xs:any namespace=\"http://www.w3.org/1999/xhtml\" processContents=\"skip\"/>";
				const string Paragraph = "<!--note--><p xmlns=\"http://www.w3.org/1999/xhtml\">hi</p>";
				component = Build("<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"Page\"><xs:complexType><xs:sequence><xs:element name=\"Title\" type=\"xs:string\"/><xs:element name=\"Page_Body\"><xs:complexType><xs:sequence>" + Xhtml + "</xs:sequence></xs:complexType></xs:element></xs:sequence></xs:complexType></xs:element></xs:schema>",
					"<Page><Title>T</Title><Page_Body>" + Paragraph + "</Page_Body></Page>");
				Assert.Equal(0, component.RunTimeErrorCount);
				// xs:any content in the XHTML namespace is edited in a RichTextBox bound to the p
				// element.
				Assert.Contains("hi", Input<RichTextBox>(component.GUI(), "p").Text);
				component.DestroyGUI();
				component = Build("<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"Note\"><xs:complexType><xs:sequence>" + Xhtml + "</xs:sequence></xs:complexType></xs:element></xs:schema>",
					"<Note>" + Paragraph + "</Note>");
				Assert.Equal(0, component.RunTimeErrorCount);
				Assert.Contains("hi", Input<RichTextBox>(component.GUI(), "p").Text);
				component.DestroyGUI();

				// a boolean in lower case, as XML writes it, shows as Yes and is kept
				File.WriteAllText(Path.Combine(folder, "gift.xml"), Valid);
				component = new XMLGUIComponent("STUDIO_EDITION_KEY");
				// With combos turned off, a boolean is edited with radio buttons, and Single
				// asserts that there is exactly one rbYes.
				component.BooleanTypeCombo = false;
				Assert.True(component.OpenXML(Schema, folder, "gift.xml"));
				Assert.True(component.GUI().Controls.Find("rbYes", true).OfType<RadioButton>().Single().Checked);
				Click(component.GUI(), "cmdSave");
				// The lower-case value read from the file is written back unchanged, even though
				// the form showed it as Yes.
				Assert.Equal("true", Saved(component).DocumentElement["Gift"].InnerText);
				component.DestroyGUI();
			});
		}

		[Fact]
		public void CreateXMLMakesFieldsOfEverySchemaPart()
		{
			Gui.Run(() =>
			{
				// documentation with markup and an appinfo, a group reference, a nested sequence,
				// a choice wider than its group, and an attribute's default
				XMLGUIComponent component = Build("<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:group name=\"Contact\"><xs:sequence><xs:element name=\"Phone\" type=\"xs:string\"/></xs:sequence></xs:group><xs:element name=\"Card\"><xs:complexType><xs:sequence>"
					+ "<xs:element name=\"Name\" type=\"xs:string\"><xs:annotation><xs:appinfo>app</xs:appinfo><xs:documentation>Full <b>name</b></xs:documentation></xs:annotation></xs:element>"
					+ "<xs:group ref=\"Contact\"/><xs:sequence><xs:element name=\"Email\" type=\"xs:string\"/></xs:sequence>"
					+ "<xs:element name=\"Ship\"><xs:complexType><xs:sequence><xs:element name=\"To\" type=\"xs:string\"/><xs:choice><xs:element name=\"ARatherLongOptionNameForPost\" type=\"xs:string\"/><xs:element name=\"AnotherRatherLongOptionNameForCourier\" type=\"xs:string\"/></xs:choice></xs:sequence></xs:complexType></xs:element>"
					+ "</xs:sequence><xs:attribute name=\"Size\" default=\"M\"><xs:simpleType><xs:restriction base=\"xs:string\"><xs:enumeration value=\"S\"/><xs:enumeration value=\"M\"/></xs:restriction></xs:simpleType></xs:attribute></xs:complexType></xs:element></xs:schema>", null);
				Form gui = component.GUI();
				Assert.Equal(0, component.RunTimeErrorCount);
				Type(Input<TextBox>(gui, "Name"), "Ann");
				Type(Input<TextBox>(gui, "Phone"), "555");
				Type(Input<TextBox>(gui, "Email"), "a@b");
				// The box takes its name from its parent and element joined by "_", which gives
				// "Card_Ship".
				Control choice = gui.Controls.Find("Card_Ship", true).OfType<RENVAREXGroupBox>().Single().Controls.OfType<RENVAREXChoiceGroupBox>().Single();
				// The choice box must end inside its parent's client area, even with long option
				// names.
				Assert.InRange(choice.Right, 0, choice.Parent.ClientSize.Width);
				ComboBox size = Input<ComboBox>(gui, "Size");
				// The attribute's schema default, "M", is preselected.
				Assert.Equal("M", size.Text);
				Type(size, size.Text);
				Click(gui, "cmdSave");
				XmlElement card = Saved(component).DocumentElement;
				// The group reference and the nested sequence contribute their elements in schema
				// order, between Name and Ship.
				Assert.Equal("Name Phone Email Ship", string.Join(" ", card.ChildNodes.Cast<XmlNode>().Select(node => node.Name)));
				Assert.Equal("555", card["Phone"].InnerText);
				Assert.Equal("M", card.GetAttribute("Size"));
				component.DestroyGUI();
			});
		}

		[Fact]
		public void ChoiceWritesSelectedOption()
		{
			Gui.Run(() =>
			{
				XMLGUIComponent component = Create();
				Form gui = component.GUI();
				// Checking the option's radio button, named "_" plus the option, selects Courier
				// so that it replaces Post.
				gui.Controls.Find("_Courier", true).OfType<RadioButton>().Single().Checked = true;
				ComboBox courier = Input<ComboBox>(gui, "Courier");
				courier.SelectedItem = "UPS";
				Type(courier, "UPS");
				Click(gui, "cmdSave");
				XmlElement delivery = Saved(component).DocumentElement["Delivery"];
				Assert.Null(delivery["Post"]);
				Assert.Equal("UPS", delivery["Courier"].InnerText);
				component.DestroyGUI();

				// a choice in the root's own sequence is on the form, and its option is written in its place
				XMLGUIComponent note = Build("<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"Note\"><xs:complexType><xs:sequence><xs:element name=\"Title\" type=\"xs:string\"/><xs:choice><xs:element name=\"Email\" type=\"xs:string\"/><xs:element name=\"Phone\" type=\"xs:string\"/></xs:choice><xs:element name=\"Body\" type=\"xs:string\"/></xs:sequence></xs:complexType></xs:element></xs:schema>", null);
				gui = note.GUI();
				Assert.Equal(0, note.RunTimeErrorCount);
				// the box takes its own row inside the form, and the next field follows below it
				Control choice = gui.Controls.OfType<RENVAREXChoiceGroupBox>().Single();
				// Body must sit below the choice box and above the Save button.
				Assert.InRange(Input<TextBox>(gui, "Body").Top, choice.Bottom, gui.Controls.Find("cmdSave", true)[0].Top);
				Assert.InRange(choice.Right, 0, gui.ClientSize.Width);
				gui.Controls.Find("_Phone", true).OfType<RadioButton>().Single().Checked = true;
				Type(Input<TextBox>(gui, "Phone"), "555");
				Type(Input<TextBox>(gui, "Body"), "Hi");
				Click(gui, "cmdSave");
				XmlElement saved = Saved(note).DocumentElement;
				// Only the selected option is written, in the choice's place between Title and
				// Body.
				Assert.Equal("Title Phone Body", string.Join(" ", saved.ChildNodes.Cast<XmlNode>().Select(node => node.Name)));
				Assert.Equal("555", saved["Phone"].InnerText);
				note.DestroyGUI();
			});
		}

		[Fact]
		public void CloseAsksToSaveAndRenameChangesFileName()
		{
			Gui.Run(() =>
			{
				XMLGUIComponent component = Create();
				Form gui = component.GUI();
				// The callback fills the rename box's text field before pressing OK.
				Gui.Answer(input => { ((RENVAREXInputBox)input).txtText.Text = "renamed.xml"; return Gui.Press(input, "OK"); });
				Click(gui, "cmdRenameXml");
				Assert.Equal("renamed.xml", component.XMLFileName);

				Type(Input<TextBox>(gui, "Customer"), "Eve");
				Click(gui, "cmdSave");
				// after a save, a change made only in a combo box still asks
				ComboBox colour = Input<ComboBox>(gui, "Colour");
				colour.SelectedItem = "Blue";
				Type(colour, "Blue");
				// The close prompt is answered Yes, so closing saves the Colour change; the next
				// two assertions read the file that this save wrote.
				Gui.Answer(ask => Gui.Press(ask, "Yes"));
				gui.Close();
				Assert.Equal("Eve", Saved(component).DocumentElement["Customer"].InnerText);
				Assert.Equal("Blue", Saved(component).DocumentElement["Colour"].InnerText);
			});
		}
	}
}
