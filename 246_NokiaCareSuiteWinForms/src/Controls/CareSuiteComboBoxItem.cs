/*
 * Pairs a display name with an arbitrary tag object for a combo box entry, and ToString yields the
 * name as its shown text.
 */
using System;
using Nokia.CareSuite.WinForms.Properties;

namespace Nokia.CareSuite.WinForms.Controls
{
	public sealed class CareSuiteComboBoxItem
	{
		private string m_Name = string.Empty;
		private object m_Tag;

		public CareSuiteComboBoxItem() {
		}

		public CareSuiteComboBoxItem(string name, object tag)
		{
			// A null or empty name throws here, though the parameterless constructor leaves the
			// name empty.
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException("name", Resources.InternalError_NameCannotBeEmpty);
			}
			m_Name = name;
			m_Tag = tag;
		}

		public string Name
		{
			get
			{
				return m_Name;
			}
		}

		public object Tag
		{
			get
			{
				return m_Tag;
			}
		}

		public override string ToString()
		{
			return m_Name;
		}
	}
}
