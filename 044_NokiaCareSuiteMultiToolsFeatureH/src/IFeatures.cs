/*
 * Exposes the event raised when a feature view becomes active.
 */
namespace Nokia.CareSuite.MultiTools.FeatureHost
{
	using System;
	using System.Windows.Forms;

	public interface IFeatures
	{
		event EventHandler<ActiveFeatureChangedEventArgs> ActiveFeatureChanged;
	}
}
