namespace Nokia.FiRe.Repository
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using ServiceModel;

	/// <summary>
	/// Holds information about a Version 2 install packet.
	/// </summary>
	public sealed class InstallPacket
	{
		readonly long installPacketId;

		readonly long applicationId;

		readonly String version;

		readonly String description;

		readonly ReadOnlyCollection<File> files;

		/// <summary>
		/// Initializes a new instance of the <see cref="InstallPacket"/> class.
		/// </summary>
		/// <param name="installPacketId">
		/// The install packet ID.
		/// </param>
		/// <param name="applicationId">
		/// The application ID.
		/// </param>
		/// <param name="version">
		/// The version.
		/// </param>
		/// <param name="description">
		/// The description.
		/// </param>
		/// <param name="files">
		/// The files.
		/// </param>
		public InstallPacket(Int64 installPacketId, Int64 applicationId, String version, String description, IEnumerable<File> files)
		{
			this.installPacketId = installPacketId;
			this.applicationId = applicationId;
			this.version = version;
			this.description = description;
			if (files == null)
			{
				this.files = Array.AsReadOnly(new File[0]);
			}
			else if (files is ICollection<File>)
			{
				var filesArray = new File[((ICollection<File>)files).Count];
				((ICollection<File>)files).CopyTo(filesArray, 0);
				this.files = Array.AsReadOnly(filesArray);
			}
			else
			{
				this.files = new List<File>(files).AsReadOnly();
			}
		}

		internal InstallPacket(ServiceModel.InstallPacket installPacket)
		{
			this.installPacketId = installPacket.installPacketID;
			this.applicationId = installPacket.applicationID;
			this.version = installPacket.version;
			this.description = installPacket.description;
			this.files = Array.AsReadOnly(Array.ConvertAll(installPacket.files, delegate(ServiceModel.File elem) { return new File(elem); }));
		}
		
		/// <summary>
		/// Gets the install packet ID.
		/// </summary>
		/// <value>
		/// The install packet ID.
		/// </value>
		public Int64 InstallPacketId
		{
			get
			{
				return installPacketId;
			}
		}

		/// <summary>
		/// Gets the application ID.
		/// </summary>
		/// <value>
		/// The application ID.
		/// </value>
		public long ApplicationId
		{
			get
			{
				return applicationId;
			}
		}

		/// <summary>
		/// Gets the version.
		/// </summary>
		/// <value>
		/// The version.
		/// </value>
		public String Version
		{
			get
			{
				return version;
			}
		}

		/// <summary>
		/// Gets the description.
		/// </summary>
		/// <value>
		/// The description.
		/// </value>
		public String Description
		{
			get
			{
				return description;
			}
		}

		/// <summary>
		/// Gets the files.
		/// </summary>
		/// <value>
		/// The files.
		/// </value>
		public ReadOnlyCollection<File> Files
		{
			get
			{
				return files;
			}
		}
	}
}
