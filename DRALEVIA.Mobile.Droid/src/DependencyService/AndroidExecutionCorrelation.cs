/*
 * Android implementation of the correlation service, keeping the current id in the shared
 * App.ExecutionCorrelation value.
 */
using DRALEVIA.Mobile.Core;
using DRALEVIA.Mobile.Utilities;

namespace DRALEVIA.Mobile.Droid.DependencyService
{
	public class AndroidExecutionCorrelation : IExecutionCorrelation
	{
		public AndroidExecutionCorrelation()
		{
		}

		public string GetCorrelationId()
		{
			return App.ExecutionCorrelation;
		}

		public string NewCorrelationId()
		{
			// Replaces the shared id, so later GetCorrelationId calls return the new one.
			App.ExecutionCorrelation = RandomGenerator.GetShortRandomNumber();
			return App.ExecutionCorrelation;
		}
	}
}
