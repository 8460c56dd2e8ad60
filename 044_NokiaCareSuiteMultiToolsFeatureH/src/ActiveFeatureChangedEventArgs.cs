/*
 * Carries the outgoing and incoming view controls when the active feature switches, set once at
 * construction.
 */
namespace Nokia.CareSuite.MultiTools.FeatureHost
{
	using System;
	using System.Windows.Forms;

	public class ActiveFeatureChangedEventArgs : EventArgs
	{
		public ActiveFeatureChangedEventArgs(Control oldView, Control newView)
		{
			OldView = oldView;
			NewView = newView;
		}

		public Control OldView { get; private set; }

		public Control NewView { get; private set; }
	}
}
