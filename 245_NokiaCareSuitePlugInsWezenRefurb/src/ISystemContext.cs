/*
 * Wraps thread-pool queuing, file-stream creation and XML loading behind one interface so callers
 * can use another implementation.
 */
using System;
using System.IO;
using System.Threading;
using System.Xml;

namespace Nokia.CareSuite.PlugIns.WezenRefurbish
{
    public interface ISystemContext
    {
        void QueueUserWorkItem(WaitCallback waitCallback);
        IDisposable CreateFileStream(string path, FileMode mode, FileAccess access);
        XmlDocument OpenXmlDocument(string path);
    }
}
