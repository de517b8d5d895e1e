// Stand-in for the DigitalProperties photo-analysis library
// (SandyleeSoftware.DigitalProperties.PhotoProperties and ResultOptions), which is not available
// here. A small working replacement: it reads a tag-definition XML file, reads the image's
// property items (EXIF/TIFF tags) through System.Drawing, and writes the defined tags it found as
// XML.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Xml;

namespace SandyleeSoftware.DigitalProperties
{
	/// <summary>
	/// Options of the XML that PhotoProperties.WriteXml writes.
	/// </summary>
	public class ResultOptions
	{
		private string xmlNamespace;
		private string xslTransform;
		private bool includeXslt;

		/// <summary>
		/// Namespace of the written elements.
		/// </summary>
		public string XMLNamespace
		{
			get
			{
				return this.xmlNamespace;
			}
			set
			{
				this.xmlNamespace = value;
			}
		}

		/// <summary>
		/// Stylesheet named in an xml-stylesheet instruction when IncludeXSLT is set.
		/// </summary>
		public string XSLTransform
		{
			get
			{
				return this.xslTransform;
			}
			set
			{
				this.xslTransform = value;
			}
		}

		public bool IncludeXSLT
		{
			get
			{
				return this.includeXslt;
			}
			set
			{
				this.includeXslt = value;
			}
		}
	}

	/// <summary>
	/// Reads the defined tags of an image file.
	/// </summary>
	public class PhotoProperties
	{
		// EXIF/TIFF field types.
		private const short TypeAscii = 2;
		private const short TypeShort = 3;
		private const short TypeLong = 4;
		private const short TypeRational = 5;
		private const short TypeSLong = 9;
		private const short TypeSRational = 10;

		private ArrayList tagDefinitions;
		private ArrayList results = new ArrayList();
		private string initializeErrorMessage = string.Empty;

		/// <summary>
		/// Reads the tag-definition file: a root element holding one element per tag with the
		/// attributes id (decimal), name, category and description. A relative name is taken from
		/// the program's folder. Returns false, with GetInitializeErrorMessage() telling why, when
		/// the file can't be read.
		/// </summary>
		public bool Initialize(string xmlFileName)
		{
			try
			{
				string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, xmlFileName);
				XmlDocument doc = new XmlDocument();
				doc.Load(path);

				ArrayList definitions = new ArrayList();
				foreach (XmlNode node in doc.DocumentElement.ChildNodes)
				{
					if (node.NodeType != XmlNodeType.Element)
					{
						continue;
					}
					TagDefinition definition = new TagDefinition();
					definition.Id = Convert.ToInt32(node.Attributes["id"].Value);
					definition.Name = AttributeText(node, "name");
					definition.Category = AttributeText(node, "category");
					definition.Description = AttributeText(node, "description");
					definitions.Add(definition);
				}
				this.tagDefinitions = definitions;
				this.initializeErrorMessage = string.Empty;
				return true;
			}
			catch (Exception ex)
			{
				this.initializeErrorMessage = "The tag definition file '" + xmlFileName + "' could not be read: " + ex.Message;
				return false;
			}
		}

		public string GetInitializeErrorMessage()
		{
			return this.initializeErrorMessage;
		}

		/// <summary>
		/// Reads the image's property items for the defined tags.
		/// </summary>
		public void Analyze(string fileName)
		{
			ArrayList found = new ArrayList();
			bool bigEndian = IsBigEndianJpegExif(fileName);
			using (Image image = Image.FromFile(fileName))
			{
				ArrayList ids = new ArrayList(image.PropertyIdList);
				foreach (TagDefinition definition in this.tagDefinitions)
				{
					if (!ids.Contains(definition.Id))
					{
						continue;
					}
					PropertyItem item = image.GetPropertyItem(definition.Id);
					TagResult result = new TagResult();
					result.Definition = definition;
					Decode(item, bigEndian, out result.Value, out result.PrettyPrintValue);
					found.Add(result);
				}
			}
			this.results = found;
		}

		/// <summary>
		/// Writes the last analysis: one tagDatum element per found tag inside a tagData root
		/// element, in options.XMLNamespace. The stream is closed afterwards.
		/// </summary>
		public void WriteXml(Stream stream, ResultOptions options)
		{
			XmlTextWriter writer = new XmlTextWriter(stream, Encoding.UTF8);
			writer.Formatting = Formatting.Indented;
			writer.WriteStartDocument();
			if (options.IncludeXSLT)
			{
				writer.WriteProcessingInstruction("xml-stylesheet", "type=\"text/xsl\" href=\"" + options.XSLTransform + "\"");
			}
			writer.WriteStartElement("tagData", options.XMLNamespace);
			foreach (TagResult result in this.results)
			{
				writer.WriteStartElement("tagDatum", options.XMLNamespace);
				writer.WriteAttributeString("id", result.Definition.Id.ToString());
				writer.WriteAttributeString("category", result.Definition.Category);
				writer.WriteElementString("name", options.XMLNamespace, result.Definition.Name);
				writer.WriteElementString("description", options.XMLNamespace, result.Definition.Description);
				writer.WriteElementString("value", options.XMLNamespace, result.Value);
				writer.WriteElementString("prettyPrintValue", options.XMLNamespace, result.PrettyPrintValue);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			writer.WriteEndDocument();
			writer.Close();
		}

		private static string AttributeText(XmlNode node, string name)
		{
			XmlAttribute attribute = node.Attributes[name];
			return attribute == null ? string.Empty : attribute.Value;
		}

		/// <summary>
		/// libgdiplus hands the values of a JPEG's Exif block over in that block's own byte order
		/// ("MM" big-endian or "II" little-endian, right after "Exif\0\0" in the APP1 segment).
		/// Other files give them little-endian.
		/// </summary>
		private static bool IsBigEndianJpegExif(string fileName)
		{
			using (FileStream file = File.OpenRead(fileName))
			{
				BinaryReader reader = new BinaryReader(file);
				if (file.Length < 4 || reader.ReadByte() != 0xFF || reader.ReadByte() != 0xD8)
				{
					return false;
				}
				// Walk the segments (marker, big-endian length) up to the image data.
				while (file.Position + 4 <= file.Length)
				{
					if (reader.ReadByte() != 0xFF)
					{
						return false;
					}
					int marker = reader.ReadByte();
					if (marker == 0xDA || marker == 0xD9)
					{
						return false;
					}
					int length = (reader.ReadByte() << 8) | reader.ReadByte();
					if (marker == 0xE1 && length >= 10)
					{
						byte[] header = reader.ReadBytes(8);
						if (Encoding.ASCII.GetString(header, 0, 6) == "Exif\0\0")
						{
							return header[6] == 'M' && header[7] == 'M';
						}
						file.Seek(length - 10, SeekOrigin.Current);
					}
					else
					{
						file.Seek(length - 2, SeekOrigin.Current);
					}
				}
			}
			return false;
		}

		private static uint ReadUInt32(byte[] data, int index, bool bigEndian)
		{
			if (bigEndian)
			{
				return (uint)((data[index] << 24) | (data[index + 1] << 16) | (data[index + 2] << 8) | data[index + 3]);
			}
			return BitConverter.ToUInt32(data, index);
		}

		private static ushort ReadUInt16(byte[] data, int index, bool bigEndian)
		{
			if (bigEndian)
			{
				return (ushort)((data[index] << 8) | data[index + 1]);
			}
			return BitConverter.ToUInt16(data, index);
		}

		/// <summary>
		/// Turns a property item into its raw value text and a readable form. Several values are
		/// joined with ", "; a rational is "n/d" and reads as a decimal number.
		/// </summary>
		private static void Decode(PropertyItem item, bool bigEndian, out string value, out string prettyPrintValue)
		{
			byte[] data = item.Value == null ? new byte[0] : item.Value;
			StringBuilder raw = new StringBuilder();
			StringBuilder pretty = new StringBuilder();

			switch (item.Type)
			{
				case TypeAscii:
					string text = Encoding.ASCII.GetString(data);
					int end = text.IndexOf('\0');
					if (end >= 0)
					{
						text = text.Substring(0, end);
					}
					raw.Append(text.Trim());
					pretty.Append(text.Trim());
					break;
				case TypeShort:
					for (int i = 0; i + 2 <= data.Length; i += 2)
					{
						Append(raw, pretty, ReadUInt16(data, i, bigEndian).ToString(), null);
					}
					break;
				case TypeLong:
					for (int i = 0; i + 4 <= data.Length; i += 4)
					{
						Append(raw, pretty, ReadUInt32(data, i, bigEndian).ToString(), null);
					}
					break;
				case TypeSLong:
					for (int i = 0; i + 4 <= data.Length; i += 4)
					{
						Append(raw, pretty, ((int)ReadUInt32(data, i, bigEndian)).ToString(), null);
					}
					break;
				case TypeRational:
					for (int i = 0; i + 8 <= data.Length; i += 8)
					{
						uint numerator = ReadUInt32(data, i, bigEndian);
						uint denominator = ReadUInt32(data, i + 4, bigEndian);
						Append(raw, pretty, numerator + "/" + denominator, PrettyRational(numerator, denominator));
					}
					break;
				case TypeSRational:
					for (int i = 0; i + 8 <= data.Length; i += 8)
					{
						int numerator = (int)ReadUInt32(data, i, bigEndian);
						int denominator = (int)ReadUInt32(data, i + 4, bigEndian);
						Append(raw, pretty, numerator + "/" + denominator, PrettyRational(numerator, denominator));
					}
					break;
				default:
					// BYTE, UNDEFINED and other types: the bytes as decimal numbers.
					for (int i = 0; i < data.Length; i++)
					{
						Append(raw, pretty, data[i].ToString(), null);
					}
					break;
			}

			value = raw.ToString();
			prettyPrintValue = pretty.ToString();
		}

		private static void Append(StringBuilder raw, StringBuilder pretty, string rawText, string prettyText)
		{
			if (raw.Length > 0)
			{
				raw.Append(", ");
				pretty.Append(", ");
			}
			raw.Append(rawText);
			pretty.Append(prettyText == null ? rawText : prettyText);
		}

		/// <summary>
		/// A rational as a decimal number, e.g. 28/10 as "2.8"; a fraction below one with
		/// numerator 1, such as an exposure time of 1/125, stays as it is.
		/// </summary>
		private static string PrettyRational(double numerator, double denominator)
		{
			if (denominator == 0)
			{
				return numerator + "/" + denominator;
			}
			if (numerator == 1 && denominator > 1)
			{
				return "1/" + denominator;
			}
			return Math.Round(numerator / denominator, 4).ToString();
		}

		private class TagDefinition
		{
			public int Id;
			public string Name;
			public string Category;
			public string Description;
		}

		private class TagResult
		{
			public TagDefinition Definition;
			public string Value;
			public string PrettyPrintValue;
		}
	}
}
