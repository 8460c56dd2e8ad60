/*
 * Keeps the loaded image files together with running totals of their data size and erase area
 * size, and changes the totals whenever a file is added or dropped. LoadImageFiles replaces the
 * whole set, and UpdateFileCollection prunes it against a new file list. Disposing the collection
 * disposes every image it holds, and enumeration yields the files in load order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Nokia.Wezen.Programming.Logger;

namespace Nokia.Wezen.Programming.ImageHandling
{
    class ImageCollection : IEnumerable<ImageFile>, IDisposable
    {
        private Tracer tracer;
        private readonly IList<ImageFile> imageFiles = new List<ImageFile>();

        public ImageCollection(Tracer tracer)
        {
            this.tracer = tracer;
        }

        public long TotalDataSize { get; internal set; }

		public long TotalEraseAreaSize { get; internal set; }

		public decimal Count { get { return imageFiles.Count; } }

        public void LoadImageFiles(IList<FileInfo> imageFileList)
        {
            // Before loading, the previous images are disposed and cleared and both totals are
            // reset, so the totals cover only the new list. If one file fails to load, the
            // exception propagates and the files loaded before it stay in the collection.
            tracer.LogText(this,"Loading programming files...");

            foreach (var imageFile in imageFiles)
            {
                imageFile.Dispose();
            }
            imageFiles.Clear();
            TotalDataSize = 0;
			TotalEraseAreaSize = 0;

            foreach (var fileInfo in imageFileList)
            {
                LoadImageFile(fileInfo);
            }
        }

	    public AuthenticationLevel GetAuthenticationLevel()
		{
			// Keeps the highest required level by enum order; with no files it stays None and the
			// message is logged.
			var authenticationLevel = AuthenticationLevel.None;

			foreach (var imageFile in imageFiles)
			{
				if (imageFile.AuthenticationLevelRequired > authenticationLevel)
					authenticationLevel = imageFile.AuthenticationLevelRequired;
			}

			if (authenticationLevel == AuthenticationLevel.None)
				tracer.LogText(this, "No authentication required!");
			return authenticationLevel;
		}

        public bool IsImageCollectionLoaded()
        {
            return imageFiles != null && imageFiles.Count > 0;
        }

        public void UpdateFileCollection(IList<FileInfo> inputFiles)
        {
            // Removals are collected first because removing from imageFiles inside the foreach
            // would invalidate the enumerator. Contains uses FileInfo's default reference
            // equality, so a file is kept only if the same FileInfo instance is in inputFiles.
            // Files in inputFiles that are not yet loaded are not added here.
            IList<ImageFile> removable = new List<ImageFile>();
            foreach (var loadedFiles in imageFiles)
            {
                if (!inputFiles.Contains(loadedFiles.FileInfo))
                {
                    TotalDataSize -= loadedFiles.GetDataSize();
                    TotalEraseAreaSize -= loadedFiles.GetEraseAreaSize();
                    loadedFiles.Dispose();
                    removable.Add(loadedFiles);                    
                }
            }
            foreach (var remove in removable)
            {
                imageFiles.Remove(remove);
            }
            removable.Clear();
        }

        private void LoadImageFile(FileInfo fileInfo)
        {
            var imageFile = new ImageFile(fileInfo, tracer);
            try
            {
                // A failed load disposes the image and rethrows, so the totals and the list change
                // only for files that loaded.
                imageFile.LoadFile();
            }
            catch
            {
                imageFile.Dispose();
                throw;
            }
	        TotalDataSize += imageFile.GetDataSize();
			TotalEraseAreaSize += imageFile.GetEraseAreaSize();
            imageFiles.Add(imageFile);
        }

        public IEnumerator<ImageFile> GetEnumerator()
        {
            foreach (var imageFile in imageFiles)
            {
                yield return imageFile;
            }
        }

        private bool disposed = false;

        public void Dispose()
        {
            if (!disposed)
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }  
        }

        protected virtual void Dispose(bool disposing)
        {
            // Items are disposed but the list is not cleared, so enumerating afterwards still
            // yields the disposed images.
            if (disposing)
            {
                foreach (var imageFile in imageFiles)
                {
                    imageFile.Dispose();
                }

                disposed = true;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }        
    }
}
