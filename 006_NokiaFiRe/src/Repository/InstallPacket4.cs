namespace Nokia.FiRe.Repository
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using ServiceModel;

	/// <summary>
	/// Holds information about a Version 4 install packet.
	/// </summary>
	public sealed class InstallPacket4
	{
		readonly long installPacketId;

		readonly long applicationId;

		readonly String version;

		readonly String description;

		readonly ReadOnlyCollection<File4> files;

		/// <summary>
		/// Initializes a new instance of the <see cref="InstallPacket4"/> class.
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
		public InstallPacket4(Int64 installPacketId, Int64 applicationId, String version, String description, IEnumerable<File4> files)
		{
			this.installPacketId = installPacketId;
			this.applicationId = applicationId;
			this.version = version;
			this.description = description;
			if (files == null)
			{
				this.files = Array.AsReadOnly(new File4[0]);
			}
			else if (files is ICollection<File4>)
			{
				var filesArray = new File4[((ICollection<File4>)files).Count];
				((ICollection<File4>)files).CopyTo(filesArray, 0);
				this.files = Array.AsReadOnly(filesArray);
			}
			else
			{
				this.files = new List<File4>(files).AsReadOnly();
			}
		}

		internal InstallPacket4(ServiceModel.InstallPacket4 installPacket4)
		{
			this.installPacketId = installPacket4.installPacketID;
			this.applicationId = installPacket4.applicationID;
			this.version = installPacket4.version;
			this.description = installPacket4.description;
			this.files = Array.AsReadOnly(Array.ConvertAll(installPacket4.files, delegate(ServiceModel.File4 elem) { return new File4(elem); } ));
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
		public ReadOnlyCollection<File4> Files
		{
			get
			{
				return files;
			}
		}
	}
}
