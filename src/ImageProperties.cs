using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Configuration;
using System.Reflection;
using System.Drawing.Imaging;
using SandyleeSoftware.DigitalProperties;
using System.Xml;


namespace PainterBeta
{
	/// <summary>
	/// Exposes image properties
	/// </summary>
	public class ImageProperties : System.Windows.Forms.Form
	{
		#region Local Constants
		private const string APPTITLE = "Image Properties";
		private const string APPERRORTITLE = "Image Properties Error";
		#endregion

		#region Private Local Members

		private string fileName;
		private System.Windows.Forms.ListView listView;
		private System.Windows.Forms.ColumnHeader colHdrTag;
		private System.Windows.Forms.ColumnHeader colHdrCategory;
		private System.Windows.Forms.ColumnHeader colHdrName;
		private System.Windows.Forms.ColumnHeader colHdrValue;
		private PhotoProperties photoProps;
		private ResultOptions resultOptions;
		private ImagePropertiesColumnSorter lvwColumnSorter;
		private System.Windows.Forms.Label lblSize;
		private System.Windows.Forms.Label lblRawFormat;
		private System.Windows.Forms.Label lblPixelFormat;
		private System.Windows.Forms.Label lblHorResolution;
		private System.Windows.Forms.Label lblVerResolution;
		private System.Windows.Forms.Label lblWeight;
		private System.Windows.Forms.Label lblWinches;
		private System.Windows.Forms.Label lblHinches;
		private System.ComponentModel.Container components = null;
		bool isAnalysisSuccessful = false;

		#endregion

		#region Constructor / Destructor
		public ImageProperties()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public ImageProperties(string originalFileName)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.fileName = originalFileName;

			// Create an instance of a ListView column sorter and assign it 
			// to the ListView control.
			lvwColumnSorter = new ImagePropertiesColumnSorter();
			// The sorter compares whichever column was last clicked. Sorting is already Ascending
			// from the designer, so items are sorted as they are added.
			this.listView.ListViewItemSorter = lvwColumnSorter;
			resultOptions = new ResultOptions();
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ImageProperties));
			this.listView = new System.Windows.Forms.ListView();
			this.colHdrTag = new System.Windows.Forms.ColumnHeader();
			this.colHdrCategory = new System.Windows.Forms.ColumnHeader();
			this.colHdrName = new System.Windows.Forms.ColumnHeader();
			this.colHdrValue = new System.Windows.Forms.ColumnHeader();
			this.lblSize = new System.Windows.Forms.Label();
			this.lblRawFormat = new System.Windows.Forms.Label();
			this.lblPixelFormat = new System.Windows.Forms.Label();
			this.lblHorResolution = new System.Windows.Forms.Label();
			this.lblVerResolution = new System.Windows.Forms.Label();
			this.lblWeight = new System.Windows.Forms.Label();
			this.lblWinches = new System.Windows.Forms.Label();
			this.lblHinches = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// listView
			// 
			this.listView.AllowColumnReorder = true;
			this.listView.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.colHdrTag,
																						this.colHdrCategory,
																						this.colHdrName,
																						this.colHdrValue});
			this.listView.FullRowSelect = true;
			this.listView.GridLines = true;
			this.listView.Location = new System.Drawing.Point(0, 184);
			this.listView.MultiSelect = false;
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(531, 750);
			this.listView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listView.TabIndex = 0;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_ColumnClick);
			this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
			// 
			// colHdrTag
			// 
			this.colHdrTag.Text = "Tag";
			// 
			// colHdrCategory
			// 
			this.colHdrCategory.Text = "Category";
			this.colHdrCategory.Width = 80;
			// 
			// colHdrName
			// 
			this.colHdrName.Text = "Name";
			this.colHdrName.Width = 150;
			// 
			// colHdrValue
			// 
			this.colHdrValue.Text = "Value";
			this.colHdrValue.Width = 250;
			// 
			// lblSize
			// 
			this.lblSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblSize.Location = new System.Drawing.Point(8, 8);
			this.lblSize.Name = "lblSize";
			this.lblSize.Size = new System.Drawing.Size(240, 32);
			this.lblSize.TabIndex = 1;
			this.lblSize.Text = "Size Pixels";
			// 
			// lblRawFormat
			// 
			this.lblRawFormat.Location = new System.Drawing.Point(256, 136);
			this.lblRawFormat.Name = "lblRawFormat";
			this.lblRawFormat.Size = new System.Drawing.Size(256, 40);
			this.lblRawFormat.TabIndex = 2;
			this.lblRawFormat.Text = "Raw Format";
			// 
			// lblPixelFormat
			// 
			this.lblPixelFormat.Location = new System.Drawing.Point(0, 136);
			this.lblPixelFormat.Name = "lblPixelFormat";
			this.lblPixelFormat.Size = new System.Drawing.Size(240, 40);
			this.lblPixelFormat.TabIndex = 3;
			this.lblPixelFormat.Text = "Pixel Format";
			// 
			// lblHorResolution
			// 
			this.lblHorResolution.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblHorResolution.Location = new System.Drawing.Point(256, 8);
			this.lblHorResolution.Name = "lblHorResolution";
			this.lblHorResolution.Size = new System.Drawing.Size(248, 23);
			this.lblHorResolution.TabIndex = 4;
			this.lblHorResolution.Text = "Horizontal Resolution";
			// 
			// lblVerResolution
			// 
			this.lblVerResolution.Location = new System.Drawing.Point(256, 48);
			this.lblVerResolution.Name = "lblVerResolution";
			this.lblVerResolution.Size = new System.Drawing.Size(248, 23);
			this.lblVerResolution.TabIndex = 5;
			this.lblVerResolution.Text = "Vertical Resolution";
			// 
			// lblWeight
			// 
			this.lblWeight.Location = new System.Drawing.Point(256, 88);
			this.lblWeight.Name = "lblWeight";
			this.lblWeight.Size = new System.Drawing.Size(248, 23);
			this.lblWeight.TabIndex = 7;
			this.lblWeight.Text = "Weight";
			// 
			// lblWinches
			// 
			this.lblWinches.Location = new System.Drawing.Point(8, 48);
			this.lblWinches.Name = "lblWinches";
			this.lblWinches.Size = new System.Drawing.Size(216, 23);
			this.lblWinches.TabIndex = 8;
			this.lblWinches.Text = "Width";
			// 
			// lblHinches
			// 
			this.lblHinches.Location = new System.Drawing.Point(8, 88);
			this.lblHinches.Name = "lblHinches";
			this.lblHinches.Size = new System.Drawing.Size(216, 23);
			this.lblHinches.TabIndex = 9;
			this.lblHinches.Text = "Height";
			// 
			// ImageProperties
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(492, 492);
			this.Controls.Add(this.lblHinches);
			this.Controls.Add(this.lblWinches);
			this.Controls.Add(this.lblWeight);
			this.Controls.Add(this.lblVerResolution);
			this.Controls.Add(this.lblHorResolution);
			this.Controls.Add(this.lblPixelFormat);
			this.Controls.Add(this.lblRawFormat);
			this.Controls.Add(this.lblSize);
			this.Controls.Add(this.listView);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ImageProperties";
			this.Text = APPTITLE;
			this.Load += new System.EventHandler(this.ImageProperties_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void ImageProperties_Load(object sender, System.EventArgs e)
		{
			// Get XML file defining tags and PhotoProperties initialization questions
			string initXmlFile = ConfigurationSettings.AppSettings["InitializationXmlFile"];

			// Set output / reporting results options
			resultOptions.XMLNamespace = ConfigurationSettings.AppSettings["OutputXmlNamespace"];
			resultOptions.XSLTransform = ConfigurationSettings.AppSettings["OutputXSLTransform"];

			InitializePhotoProperties(initXmlFile);
		}

		private void InitializePhotoProperties(string initXmlFile)
		{
			photoProps = new PhotoProperties();

			// Dynamically initialize asynchronously on secondary thread
			// (initialization can take a while, especially if Dynamic Tag Loading is enabled....
			InitializePhotoPropertiesDelegate del = new InitializePhotoPropertiesDelegate(photoProps.Initialize);
			AsyncCallback callback = new AsyncCallback(this.InitializePhotoPropertiesCompleted);
			// The delegate itself is passed as the async state so the completion callback can get
			// it back and call EndInvoke on it.
			IAsyncResult call = del.BeginInvoke(initXmlFile, callback, del);
		}

		/// <summary>
		/// Runs on the worker thread that ran Initialize, not on the UI thread.
		/// </summary>
		public void InitializePhotoPropertiesCompleted(IAsyncResult call)
		{
			// Retrieve delegate from async call's state property
			InitializePhotoPropertiesDelegate del = (InitializePhotoPropertiesDelegate)call.AsyncState;

			// Call EndInvoke to retrieve the results.  This will 
			//  release resources held by the worker thread.
			bool isInitialized = del.EndInvoke(call);

			if (isInitialized) 
			{
				// Controls may only be touched on the thread that created them, so the analysis is
				// queued onto the UI thread through the form's BeginInvoke.
				this.BeginInvoke (new MethodInvoker(this.ContinueLoadingEvent));
			} 
			else
			{
				// Initialization Error
				// Check the PhotoProperty instance for Exception and Error Message details
				string errMess = photoProps.GetInitializeErrorMessage();
				// An empty message is replaced so the error box never shows blank text.
				if (errMess == string.Empty) 
				{
					errMess = "An unknown error occurred.";
				}
				// Shown and closed on the UI thread, as this callback runs on the worker thread.
				this.BeginInvoke(new MethodInvoker(delegate
				{
					MessageBox.Show(errMess, APPERRORTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.Close();
				}));
			}
		}

		private void ContinueLoadingEvent()
		{
			AnalyzeAndReport(fileName);
		}

		private void AnalyzeAndReport(string fileName)
		{
			try 
			{
				this.Text = "Image Properties - " + Path.GetFileName(fileName);
				Cursor.Current = Cursors.WaitCursor;

				// The image facts are read before the list is cleared. An exception here skips the
				// analysis and is reported by the catch below.
				getImageProperties();
			
				listView.Items.Clear();
			
				isAnalysisSuccessful = AnalyzeImageFile(fileName);
				if (isAnalysisSuccessful) 
				{
					ViewAnalysis();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show (ex.Message, "Analyze Image Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// The wait cursor is restored even when analysis throws.
				Cursor.Current = Cursors.Default;
			}
		}

		private bool AnalyzeImageFile(string fileName) 
		{	
			bool isSuccessful = false;

			// Run the analysis (algorithms required to obtain image properties)
			try 
			{
				photoProps.Analyze(fileName);
				isSuccessful = true;
			} catch (InvalidOperationException inOpEx) 
			{
				// Only InvalidOperationException is handled here. Other exceptions reach the catch
				// in AnalyzeAndReport.
				MessageBox.Show (inOpEx.Message, "Analyze Image Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return isSuccessful;
		}

		private void ViewAnalysis()
		{
			// Produce the output from the analysis...

			// 1. Change output mode to include or excude...

			resultOptions.IncludeXSLT = false;
			
			// 2. Obtain the XML analysis information
			MemoryStream xmlStream = new MemoryStream();
			photoProps.WriteXml (xmlStream, resultOptions);
			
			if (!(xmlStream.CanRead)) 
			{
				// xmlStream is a write-only stream...need to create a read version of stream
				byte[] buffer;
				// ToArray still returns the written bytes, and only those, after a MemoryStream has
				// been closed, so they are reread through a fresh stream.
				buffer = xmlStream.ToArray();
				xmlStream = new MemoryStream(buffer);
			} 
			
			XmlDocument doc = new XmlDocument();
			doc.PreserveWhitespace = true;

			XmlTextReader xmlTextReader = new XmlTextReader(xmlStream);
			
			// 3. Load the XML into an XmlDocument object
			doc.Load(xmlTextReader);

			//4. Get a list of all the tagData nodes in the document.
			// Example:
			//    <bpp category="Image Properties">
			//		<name>Bits per Pixel</name>
			//		<description>Bits per Pixel</description>
			//		<col />
			//		<row />
			//		<size />
			//		<value type="integer">24</value>
			//		<prettyPrintValue>24</prettyPrintValue>
			//	</bpp>

			XmlNodeList nodeList = doc.GetElementsByTagName ("tagDatum");
			for (int i = 0; i < nodeList.Count; i++) 
			{
				XmlNode node = nodeList[i];
				XmlAttributeCollection attributeCollection = node.Attributes;
				
				// skip any tags that did not get analyzed
				string analysisId = attributeCollection["id"].Value;
				if ((analysisId == null)  ||  (analysisId.Length == 0)) 
				{
					continue;
				}

				// Need category for every tag 
				// otherwise sort method will throw an exception
				string category = attributeCollection["category"].Value;

				string name = null;
				string value = null;
				string description = null;
				string prettyPrintValue = null;

				// Loop through each child node
				for (int j = 0; j < node.ChildNodes.Count; j++) 
				{
					String superString = node.ChildNodes[j].Name;

					if (superString != null) 
					{
						// IsInterned returns the interned copy or null. The case labels are
						// literals and so always interned, so matching names are found and null
						// falls through to default.
						switch (String.IsInterned(superString)) 
						{
							case "name": 
								name = node.ChildNodes[j].InnerXml;								
								break;
							case "description":
								description =  node.ChildNodes[j].InnerXml;
								break;
							case "value":
								value = node.ChildNodes[j].InnerXml;
								break;
							case "prettyPrintValue":
								prettyPrintValue =  node.ChildNodes[j].InnerXml;
								break;
							default:
								break;
						}
					}
				}					

				// The id is read as a decimal number and shown as four or more hex digits, e.g.
				// "271" becomes "0x010F". A non-numeric id throws FormatException, which is caught
				// in AnalyzeAndReport.
				string tagNumber = "0x" + Convert.ToInt32(analysisId).ToString ("X4");
				
				ListViewItem item = this.listView.Items.Add(tagNumber);
				// The description is not given a column. It is kept on the item's Tag instead.
				item.Tag = description;
				
				if ((category != null) && (category != String.Empty)) 
				{
					item.SubItems.Add(category);
				} 
				else 
				{
					item.SubItems.Add("-");
				}

				if (name != null)
				{
					item.SubItems.Add(name);
				}

				if (prettyPrintValue != null) 
				{
					item.SubItems.Add(prettyPrintValue);
				} 
				else if (value != null) 
				{
					item.SubItems.Add(value);
				} 
				else 
				{
					item.SubItems.Add("-");
				}					
			}
		}

		private void getImageProperties()
		{
			// Image.FromFile keeps the file locked until the image is disposed.
			Image myImage = Image.FromFile(fileName);

			lblSize.Text = "Size in Pixels: " + myImage.Size.ToString();
			lblRawFormat.Text = "Raw Format: " + myImage.RawFormat.ToString();
			lblPixelFormat.Text = "Pixel Format: " + myImage.PixelFormat.ToString();
			lblHorResolution.Text = "Horizontal Resolution: " + myImage.HorizontalResolution.ToString();
			lblVerResolution.Text = "Vertical Resolution : " + myImage.VerticalResolution.ToString();
			// Width is divided by dots per inch to give inches, e.g. 3000 pixels at 300 dpi gives
			// 10. This is float division, so a zero resolution yields Infinity rather than
			// throwing.
			float widthInches = myImage.Width / myImage.HorizontalResolution;
			float heightInches = myImage.Height / myImage.VerticalResolution;
			lblWinches.Text = "Width in Inches: " + widthInches.ToString();
			lblHinches.Text = "Height in Inches: " + heightInches.ToString();

			FileInfo myFile = new FileInfo(fileName);

			string fileSize = myFile.Length.ToString();

			lblWeight.Text = "Size in Bytes :" + fileSize;

			myImage.Dispose();
		}

		private void listView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void listView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is being sorted.
			if ( e.Column == lvwColumnSorter.SortColumn )
			{
				// Reverse the current sort direction for this column.
				if (lvwColumnSorter.Order == SortOrder.Ascending)
				{
					lvwColumnSorter.Order = SortOrder.Descending;
				}
				else
				{
					lvwColumnSorter.Order = SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				lvwColumnSorter.SortColumn = e.Column;
				lvwColumnSorter.Order = SortOrder.Ascending;
			}
        
			// Perform the sort with these new sort options.
			listView.Sort();

		}

		/// <summary>
		/// The signature must match PhotoProperties.Initialize: it takes the XML file name and
		/// returns success.
		/// </summary>
		private delegate bool InitializePhotoPropertiesDelegate(string xmlFileName);

	}
}
