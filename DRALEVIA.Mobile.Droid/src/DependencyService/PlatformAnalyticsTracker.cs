/*
 * Sends analytics actions and states to the Adobe Mobile SDK on Android after converting each
 * event's data dictionary into Java objects. It also writes a memory stream to a file in the app's
 * external files directory and returns that file's path.
 */
using System;
using System.Collections.Generic;
using Com.Adobe.Mobile;
using Newtonsoft.Json;
using Java;
using DRALEVIA.Mobile.Core;
using Java.Lang;
using DRALEVIA.Mobile.Core.Common;
using System.IO;

namespace DRALEVIA.Mobile.Droid.DependencyService
{
	public class PlatformAnalyticsTracker : IAnalyticsTracker
	{
		public PlatformAnalyticsTracker()
		{

		}

		/// <summary>
		/// Does nothing on Android, so the contact key is discarded.
		/// </summary>
		public void SetNotificationContactKey(string contactKey)
		{
		}

		public void TrackAction(string action, Dictionary<string, object> data)
		{
			Analytics.TrackAction(action, ConvertDataToJavaDictionary(data));
		}

		public void TrackState(string action, Dictionary<string, object> data)
		{
			Analytics.TrackState(action, ConvertDataToJavaDictionary(data));
		}

		private Dictionary<string, Java.Lang.Object> ConvertDataToJavaDictionary(Dictionary<string, object> data)
		{
			var actionData = new Dictionary<string, Java.Lang.Object>();
			Java.Lang.Object javaValue;
			if (data != null)
			{
				foreach (var key in data.Keys)
				{
					// Each value is serialized to JSON and then deserialized as a
					// Java.Lang.Object. A null data dictionary yields an empty map.
					javaValue = JsonConvert.DeserializeObject<Java.Lang.Object>(JsonConvert.SerializeObject(data[key]));
					actionData.Add(key, javaValue);
				}
			}

			return actionData;
		}
	}

	public class SaveAndroidPdf : ISaveFile
	{
		public string Save(MemoryStream fileStream)
		{
			// Without a name, every save uses "Document", so repeated saves replace each other.
			string fileName = "Document";
			return Save(fileStream, fileName);
		}

		public string Save(MemoryStream fileStream, string fileName)
		{
			var documentsPath = new Java.IO.File(Android.App.Application.Context.GetExternalFilesDir(null).AbsolutePath);
			var file = new Java.IO.File(documentsPath, fileName);
			var filePath = file.Path;
			// An existing file with the same name is deleted before the new bytes are written.
			if (file.Exists())
			{
				file.Delete();
			}
			var outputStream = new Java.IO.FileOutputStream(file);
			outputStream.Write(fileStream.ToArray());
			outputStream.Flush();
			outputStream.Close();
			return filePath;
		}
	}
}
