/*
 * Holds user preferences as public fields that XmlSerializer writes to and reads from an XML file
 * in per-user, per-assembly isolated storage. The constructor, which deserialization also runs,
 * records a drawings folder path from ParentForm and today's date. SaveToISO stores a given
 * instance, and ReadISO returns the stored one, or null after setting GFPversion when reading
 * fails. CheckNewDrawings counts files in the drawings folder whose names start with NewDrawing.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
using System.Windows.Forms;


namespace PainterBeta
{

	[XmlRoot(Namespace="http://zenlarensoftware.com")]

	public class UserSettings
	{
		
		public int lblSelectedColorBackColor;
		public int hsAlphaValue;
		public int lblAlphaText;
		public int selectedColor1;

		public bool allowDefault;
		public DateTime GFPversion;
		public int SelectedRadio;
		public  int[] backColor;
		public bool isLicensed;

		string myDrawings;
        /// <summary>
        /// Left out of the XML, so every instance, loaded or new, holds the date it was built.
        /// </summary>
        [XmlIgnoreAttribute()]
		public DateTime dt;

		XmlSerializer formatter;
        IsolatedStorageFile isoStore;
        IsolatedStorageFileStream streamer;

		public UserSettings()
		{
			SetUp();
		}

		void SetUp()
		{
			myDrawings = ParentForm.myDrawingsPath;
			dt = System.DateTime.Today;
		}

		public void CollectInfo(){
		}

       
        public void SetColorArray(RadioButton[] rba)
        {
            // Fixed at 32 slots, so rba must hold at least 32 buttons or indexing throws.
            backColor = new int[32];
            for (int i = 0; i < backColor.Length; i++)
            {
                 backColor[i]= rba[i].BackColor.ToArgb();
            }
        }

		
        public void SaveToISO(UserSettings us)
        {
            try
            {
                formatter = new XmlSerializer(us.GetType());
                //isolated storage for assembly
                isoStore = IsolatedStorageFile.GetUserStoreForAssembly();
                isoStore.CreateDirectory("ZenlarenSoftware");
                // FileMode.Create replaces any earlier settings file, so each save writes the
                // whole object afresh.
                streamer = new IsolatedStorageFileStream("ZenlarenSoftware\\PaintINI.xml", FileMode.Create, isoStore);
                formatter.Serialize(streamer, us);
                //close isolated storage stream
                streamer.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to save user settings: " + ex.Message + " Default values will be used.");
            }

            finally
            {
                if (streamer != null) { streamer.Close(); }
            }
        }


        /// <summary>
        /// Reads INI file
        /// </summary>
        /// <returns></returns>
        public UserSettings ReadISO()
        {
            UserSettings us = new UserSettings();
            try
            {
                formatter = new XmlSerializer(this.GetType());
                isoStore = IsolatedStorageFile.GetUserStoreForAssembly();
                isoStore = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, (Type)null, (Type)null);
                streamer = new IsolatedStorageFileStream("\\ZenlarenSoftware\\PaintINI.xml", FileMode.OpenOrCreate, isoStore);
                // A freshly created empty file cannot be deserialized, so a first run lands in the
                // catch.
                us = (UserSettings)formatter.Deserialize(streamer);
                allowDefault = us.allowDefault;
                streamer.Close();
            }
            catch (Exception)
            {
                //nothing to read, assume no isolated storage has been created
                expDate();

                // Any failure returns null, so callers must fall back to defaults themselves.
                if (us != null)
                {
                    us = null;
                }

            }
            finally
            {
                if (streamer != null) { streamer.Close(); }
            }

            return us;
           
        }


		void expDate(){
			// Adds 30 days to dt, the day this instance was built.
			GFPversion = dt.AddDays(30);
		}

		public int CheckNewDrawings()
		{
			// Only names beginning with NewDrawing count, and GetFiles lists files but not
			// subfolders.
			int drawingCount = 0;
			DirectoryInfo dir = new DirectoryInfo(myDrawings);
			foreach (FileInfo FI in dir.GetFiles()){
				if (FI.Name.StartsWith("NewDrawing")){
					drawingCount += 1;
				}
			}
			return drawingCount;
		}
	}
	
}
