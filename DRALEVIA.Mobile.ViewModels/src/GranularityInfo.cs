/*
 * Pairs a usage-request granularity with its display text, and both can be changed after
 * construction.
 */
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.ViewModels
{
	public class GranularityInfo
	{
		/// <summary>
		/// Defaults to Daily granularity with an empty text.
		/// </summary>
		public GranularityInfo() : this(GetUsageInfoRequest.GranularityEnum.Daily, string.Empty)
		{
		}
		public GranularityInfo(GetUsageInfoRequest.GranularityEnum granularity, string text)
		{
			Granularity = granularity;
			Text = text;
		}
		public GetUsageInfoRequest.GranularityEnum Granularity { get; set; }
		public string Text { get; set; }
	}
}
