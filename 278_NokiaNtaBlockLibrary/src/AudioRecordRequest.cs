/*
 * Holds the parameters of an audio record request for editing in a property grid, XML
 * serialization and binary serialization: an input source bitfield, a time, a channel selection
 * and a file location. Source is shown in the grid as a flag enum but written to XML as a plain
 * ushort through SourceUInt16. GetObjectData and the private constructor copy all four fields
 * under matching keys.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using Nokia.NtaBlockLibrary.UISupport;
using System.Drawing.Design;
using System.Xml;
using System.Runtime.Serialization;
using System.Security.Permissions;
#endregion

namespace Nokia.NtaBlockLibrary
{
    [TypeConverter(typeof(PropertySorter))]
    [Serializable]
    public sealed class AudioRecordRequest : SubBlock, ISerializable
    {
        /// <summary>
        /// Although this field is marked NonSerialized, GetObjectData still writes it and the
        /// serialization constructor reads it back, because the class serializes itself through
        /// ISerializable.
        /// </summary>
        [NonSerialized]
        AudioInputChannel source;
        ushort time;
        AudioChannel audioChannel;
        AudioFileLocation fileLocation;
        public AudioRecordRequest()
        {
        }
        /// <summary>
        /// The source argument is a raw ushort cast to the AudioInputChannel flag enum, so any bit
        /// combination is accepted, including bits that no enum member names.
        /// </summary>
        public AudioRecordRequest(ushort source, ushort time, AudioChannel audioChannel, AudioFileLocation fileLocation)
        {
            this.Source = (AudioInputChannel)source;
            this.Time = time;
            this.AudioChannel = audioChannel;
            this.FileLocation = fileLocation;
        }
        [PropertyOrder(0)]
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.AudioRecordRequest; }
        }
        [PropertyOrder(1)]
        [XmlIgnore]
        [Description("Bitfield of Input source channel")]
        [Editor(typeof(FlagEnumUIEditor), typeof(UITypeEditor))]
        public AudioInputChannel Source
        {
            get { return source; }
            set { source = value; }
        }
        /// <summary>
        /// Hidden from the grid, this gives the XML serializer the numeric value of Source under
        /// the element name "Source", since Source itself is XmlIgnore.
        /// </summary>
        [Browsable(false)]
        [XmlElement("Source")]
        public ushort SourceUInt16
        {
            get { return (ushort)source; }
            set { source = (AudioInputChannel)value; }
        }
        [Description("Time (ms)")]
        [PropertyOrder(2)]
        public ushort Time
        {
            get { return time; }
            set { time = value; }
        }
        [PropertyOrder(3)]
        [Description("Bitfield of Audio Channel Selection")]
        public AudioChannel AudioChannel
        {
            get { return audioChannel; }
            set { audioChannel = value; }
        }
        [PropertyOrder(4)]
        [Description("Audio File Location")]
        public AudioFileLocation FileLocation
        {
            get { return fileLocation; }
            set { fileLocation = value; }
        }

        #region ISerializable Members

        /// <summary>
        /// Calls the base first so inherited state is stored, then adds the four fields; each key
        /// must match the one the private constructor reads.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("source", source);
            info.AddValue("time", time);
            info.AddValue("audioChannel", audioChannel);
            info.AddValue("fileLocation", fileLocation);
        }

        private AudioRecordRequest(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            source = (AudioInputChannel)info.GetValue("source", typeof(AudioInputChannel));
            time = info.GetUInt16("time");
            audioChannel = (AudioChannel)info.GetValue("audioChannel", typeof(AudioChannel));
            fileLocation = (AudioFileLocation)info.GetValue("fileLocation", typeof(AudioFileLocation));
        }

        #endregion
    }
}
