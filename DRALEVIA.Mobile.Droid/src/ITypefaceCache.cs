/*
 * Contract for a string-keyed cache of Android typefaces.
 */
using Android.Graphics;

namespace DRALEVIA.Mobile.Droid
{
	public interface ITypefaceCache
	{
		void StoreTypeface(string key, Typeface typeface);

		void RemoveTypeface(string key);

		Typeface RetrieveTypeface(string key);
    }
}
