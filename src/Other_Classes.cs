/*
 * Defines serializable drawable records and a set of static error reporters. Drawable carries two
 * end points and leaves rendering to subclasses; DrawLine renders them as a black line. Each Error
 * method builds a Message dialog from a prefix and the exception's text, has
 * ParentForm.parentWindow speak only the prefix, then shows the dialog modally. Every reporter
 * therefore depends on that static window already being set.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace PainterBeta
{
	//Classes for serializing
	[Serializable()]
	public abstract class Drawable
	{
		/// <summary>
		/// Coordinates of the two end points; as public fields of a Serializable type they are
		/// stored directly when the object is serialized.
		/// </summary>
		public int X1;
		public int X2;
		public int Y1;
		public int Y2;

		public abstract void Draw(Graphics g);
	}

	[Serializable()]
	public class DrawLine : Drawable
	{
		public override void Draw(Graphics g)
		{
			// Always uses the stock black pen, so none of the Drawing pen settings affect how a
			// stored line is redrawn.
			g.DrawLine(Pens.Black, X1,Y1,X2,Y2);
		}
	}

	//Catches various exceptions
	public class Error 
	{
		public Error()
		{
		}

		//All catch exceptions, in alphabetical order

		//Generic
		public static void Generic(Exception e)  
		{
			// The spoken text leaves out e.Message while the dialog shows both, and the speech
			// starts before ShowDialog blocks.
			string exMesg = "A system error is preventing the program from continuing this operation. ";
			//using this intermediatary form allows insertion of a more specific message
			Message m = new Message();
			m.Setup(exMesg + e.Message , false);
			ParentForm.parentWindow.PeedySpeak(exMesg);
			m.ShowDialog();
		}
		public static void Generic(string mesg, Exception e)  
		{
			// Overloads taking mesg replace the built-in prefix and join it to e.Message with one
			// space, so "Save failed." and "Disk full" give "Save failed. Disk full".
			Message m = new Message();
			m.Setup(mesg + " " + e.Message, false);
			ParentForm.parentWindow.PeedySpeak(mesg);
			m.ShowDialog();
		}

		//IOexception
		public static void IOexception(IOException e)  
		{
			// Like every default-prefix overload, the prefix ends with a separator so the
			// exception text can follow it directly.
			string exMesg = "There was a temporary failure while attempting to access a file. Please try again : ";
			//using this intermediatary form allows insertion of a more specific message
			Message m = new Message();
			m.Setup(exMesg + e.Message , false);
			ParentForm.parentWindow.PeedySpeak(exMesg);
			m.ShowDialog();
		}
		public static void IOexception(string mesg, IOException e)  
		{
			Message m = new Message();
			m.Setup(mesg + " " + e.Message, false);
			ParentForm.parentWindow.PeedySpeak(mesg);
			m.ShowDialog();
		}

		// NullReferenceException
		public static void NullReference(NullReferenceException e)
		{
			string exMesg = "A necessary reference was unavailable for the moment. Please try again : ";
			//using this intermediatary form allows insertion of a more specific message
			Message m = new Message();
			m.Setup(exMesg + e.Message , false);
			ParentForm.parentWindow.PeedySpeak(exMesg);
			m.ShowDialog();
		}
		public static void NullReference(string mesg, NullReferenceException e)
		{
			Message m = new Message();
			m.Setup(mesg + " " + e.Message, false);
			ParentForm.parentWindow.PeedySpeak(mesg);
			m.ShowDialog();
		}

		//UnauthorizedAccessException
		public static void UnauthorizedAccess(UnauthorizedAccessException e)
		{
			// The prefix is split over two literals that are joined before use, so the dialog and
			// the speech both get it whole.
			string exMesg = "You must have file access permissions for this program. See your Administrator in order to " +
				"set security permissions. ";
			//using this intermediatary form allows insertion of a more specific message
			Message m = new Message();
			m.Setup(exMesg + e.Message , false);
			ParentForm.parentWindow.PeedySpeak(exMesg);
			m.ShowDialog();
		}
		public static void UnauthorizedAccess(string mesg, UnauthorizedAccessException e)
		{
			Message m = new Message();
			m.Setup(mesg + " " + e.Message, false);
			ParentForm.parentWindow.PeedySpeak(mesg);
			m.ShowDialog();
		}

		//DirectoryNotFoundException
		public static void DirectoryNotFound(DirectoryNotFoundException e)
		{
			string exMesg = "For some strange reason, the directory you are trying to access was unavailable. Please try again : ";
			//using this intermediatary form allows insertion of a more specific message
			Message m = new Message();
			m.Setup(exMesg + e.Message , false);
			ParentForm.parentWindow.PeedySpeak(exMesg);
			m.ShowDialog();
		}
		public static void DirectoryNotFound(string mesg, DirectoryNotFoundException e)
		{
			Message m = new Message();
			m.Setup(mesg + " " + e.Message, false);
			ParentForm.parentWindow.PeedySpeak(mesg);
			m.ShowDialog();
		}
		

		//FileNotFoundException
		public static void FileNotFound(FileNotFoundException e)
		{
			string exMesg = "The file you requested is unavailable or no longer exists. Please try again : ";
			//using this intermediatary form allows insertion of a more specific message
			Message m = new Message();
			m.Setup(exMesg + e.Message , false);
			ParentForm.parentWindow.PeedySpeak(exMesg);
			m.ShowDialog();
		}
		public static void FileNotFound(string mesg, FileNotFoundException e)
		{
			Message m = new Message();
			m.Setup(mesg + " " + e.Message, false);
			ParentForm.parentWindow.PeedySpeak(mesg);
			m.ShowDialog();
		}

		//OutOfMemoryException
		public static void OutOfMemory(OutOfMemoryException e)
		{
			// Same pattern as the other reporters; it still creates a new Message form while
			// reporting a memory failure.
			string exMesg = "The process we were working on was unable to finish. The necessary system memory was unavailable. Please try again. ";
			//using this intermediatary form allows insertion of a more specific message
			Message m = new Message();
			m.Setup(exMesg + e.Message , false);
			ParentForm.parentWindow.PeedySpeak(exMesg);
			m.ShowDialog();
		}
		public static void OutOfMemory(string mesg, OutOfMemoryException e)
		{
			Message m = new Message();
			m.Setup(mesg + " " + e.Message, false);
			ParentForm.parentWindow.PeedySpeak(mesg);
			m.ShowDialog();
		}

		//ExternalException
		public static void InteropServicesExternal(string mesg, ExternalException e)
		{
			// The only handler with no default-prefix overload; it joins with " : " instead of a
			// single space.
			Message m = new Message();
			m.Setup(mesg + " : " + e.Message, false);
			ParentForm.parentWindow.PeedySpeak(mesg);
			m.ShowDialog();
		}
	}

}
