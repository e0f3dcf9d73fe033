/*
 * Supplies the path of the app's SQLite database in the personal folder and copies the bundled
 * asset there the first time it is needed. OverwriteDb forces that copy again, which replaces any
 * data already on the device.
 */
using System;
using System.IO;
using Android.App;
using DRALEVIA.Mobile.Core.DataServices;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Droid.DependencyService
{
	/// <summary>
	/// Supplies the on-device database path, seeding the file from the bundled "draleviaData.db"
	/// asset when it is absent.
	/// </summary>
	public class SQLiteDb : ISQLiteDb
	{
		public string GetDbPath()
		{
			var personalFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "draleviaData.db");

			CopyDatabaseIfNotExists(personalFolder);
			return personalFolder;
		}

		static void CopyDatabaseIfNotExists(string dbPath, bool overwrite = false)
		{
			// When overwrite is true, the copy runs even if the file exists, and FileMode.Create
			// truncates the old contents.
			if (!File.Exists(dbPath) || overwrite)
			{
				using (var binaryReader = new BinaryReader(Android.App.Application.Context.Assets.Open("draleviaData.db")))
				{
					using (var binaryWriter = new BinaryWriter(new FileStream(dbPath, FileMode.Create)))
					{
						var buffer = new byte[2048];
						int length;
						// Copies the asset in 2048-byte chunks until Read returns 0 at the end of
						// the asset.
						while ((length = binaryReader.Read(buffer, 0, buffer.Length)) > 0)
						{
							binaryWriter.Write(buffer, 0, length);
						}
					}
				}
			}
		}

		public void OverwriteDb()
		{
			CopyDatabaseIfNotExists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "draleviaData.db"), true);
		}
	}
}
