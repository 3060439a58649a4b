// Stand-in for AppLimit.CloudComputing.SharpBox (cloud storage library, used for Dropbox).
// No cloud service can be reached here: the "DropBox" storage is a local folder under the
// user's application data (SharpBox\DropBox), and the security token is the token file's text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AppLimit.CloudComputing.SharpBox
{
	/// <summary>
	/// The cloud services a configuration can be made for.
	/// </summary>
	public enum nSupportedCloudConfigurations
	{
		DropBox
	}

	/// <summary>
	/// Where a storage lives.
	/// </summary>
	public interface ICloudStorageConfiguration
	{
		/// <summary>
		/// The folder that stands for the service's root.
		/// </summary>
		string RootFolder { get; }
	}

	/// <summary>
	/// The credential a storage is opened with.
	/// </summary>
	public interface ICloudStorageAccessToken
	{
	}

	/// <summary>
	/// A file or folder in the storage.
	/// </summary>
	public interface ICloudFileSystemEntry
	{
		string Name { get; }
	}

	/// <summary>
	/// A folder in the storage; enumerates its files and folders.
	/// </summary>
	public interface ICloudDirectoryEntry : ICloudFileSystemEntry, IEnumerable<ICloudFileSystemEntry>
	{
	}

	/// <summary>
	/// A storage service connection, here over a local folder.
	/// </summary>
	public class CloudStorage
	{
		private ICloudStorageConfiguration openConfig = null;

		/// <summary>
		/// The configuration for a service with its usual settings.
		/// </summary>
		public static ICloudStorageConfiguration GetCloudConfigurationEasy(nSupportedCloudConfigurations configtype)
		{
			string root = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SharpBox"), configtype.ToString());
			return new LocalConfiguration(root);
		}

		/// <summary>
		/// Reads a security token saved in a stream (its text).
		/// </summary>
		public ICloudStorageAccessToken DeserializeSecurityToken(Stream tokenStream)
		{
			using (StreamReader reader = new StreamReader(tokenStream))
			{
				return new LocalAccessToken(reader.ReadToEnd().Trim());
			}
		}

		/// <summary>
		/// Opens the storage: creates its root folder when missing.
		/// </summary>
		public ICloudStorageAccessToken Open(ICloudStorageConfiguration configuration, ICloudStorageAccessToken token)
		{
			Directory.CreateDirectory(configuration.RootFolder);
			openConfig = configuration;
			return token;
		}

		/// <summary>
		/// Closes the storage.
		/// </summary>
		public void Close()
		{
			openConfig = null;
		}

		/// <summary>
		/// The folder at a '/'-separated path from the root ("/" is the root).
		/// </summary>
		public ICloudDirectoryEntry GetFolder(string path)
		{
			if (openConfig == null)
			{
				throw new InvalidOperationException("The cloud storage is not open.");
			}

			string relative = path.Trim('/').Replace('/', Path.DirectorySeparatorChar);
			string folder = relative.Length == 0 ? openConfig.RootFolder : Path.Combine(openConfig.RootFolder, relative);
			if (!Directory.Exists(folder))
			{
				throw new DirectoryNotFoundException("Folder " + path + " does not exist.");
			}

			return new LocalDirectoryEntry(folder);
		}

		private class LocalConfiguration : ICloudStorageConfiguration
		{
			public string RootFolder { get; private set; }

			public LocalConfiguration(string rootFolder)
			{
				RootFolder = rootFolder;
			}
		}

		private class LocalAccessToken : ICloudStorageAccessToken
		{
			public string Token { get; private set; }

			public LocalAccessToken(string token)
			{
				Token = token;
			}
		}

		private class LocalFileEntry : ICloudFileSystemEntry
		{
			public string Name { get; private set; }

			public LocalFileEntry(string name)
			{
				Name = name;
			}
		}

		private class LocalDirectoryEntry : ICloudDirectoryEntry
		{
			private readonly string folder;

			public string Name { get { return Path.GetFileName(folder); } }

			public LocalDirectoryEntry(string folder)
			{
				this.folder = folder;
			}

			public IEnumerator<ICloudFileSystemEntry> GetEnumerator()
			{
				IEnumerable<ICloudFileSystemEntry> folders = Directory.GetDirectories(folder).Select(d => (ICloudFileSystemEntry)new LocalDirectoryEntry(d));
				IEnumerable<ICloudFileSystemEntry> files = Directory.GetFiles(folder).Select(f => (ICloudFileSystemEntry)new LocalFileEntry(Path.GetFileName(f)));
				return folders.Concat(files).GetEnumerator();
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}
		}
	}
}
