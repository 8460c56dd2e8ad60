/*
 * Runs one record or play action against the phone. Record and Play fill an audio request from the
 * chosen source or target and pass it to SendingMessage, which sends it and then waits for the
 * result. A bad status at either stage throws InvalidOperationException with the status name,
 * which the worker catches and reports.
 */
namespace Nokia.CareSuite.PlugIns.ChiAudioInputTest
{
    using System;
    using Nokia.Chi.Product.Nta2;
    using Nokia.Chi.Product.Nta2.Nokia.Nta2.IsiAdaptation.Converter;
    using Nokia.Chi.Product.Nta2.Nokia.IsiAdaptation.Conversions;
    using Nokia.NtaBlockLibrary;
    using Nokia.RD.MessageAPI.SosTest.Tables;

    public class ChiAudioInputTestExecution
    {
        /// <summary>
        /// The sequence send must answer with this status, and any other value counts as a failure.
        /// </summary>
        private const int RequestAcceptedStatus = 95;
        /// <summary>
        /// Status that WaitForResults must return for the action to succeed.
        /// </summary>
        private const int ResultOkStatus = 0;

        private IChiNta2 nta2;

        [System.CLSCompliant(false)]
        public ChiAudioInputTestExecution(IChiNta2 chiNta2)
        {
            nta2 = chiNta2;
        }

        /// <summary>
        /// Gets or sets the selected input source, as set in user interface.
        /// </summary>
        public AudioRecorder Recorder { get; set; }

        /// <summary>
        /// Gets or sets the selected output target, as set in user interface.
        /// </summary>
        public AudioPlayer Player { get; set; }

        public void Record()
        {
            AudioRecordRequest request = new AudioRecordRequest();
            request.AudioChannel = AudioChannel.Both;
            request.FileLocation = AudioFileLocation.Ram;
            // An unmapped Recorder throws ArgumentOutOfRangeException here, before any message is
            // sent.
            request.Source = AudioSelection.SelectSource(Recorder);
            request.Time = 1500;
            SendingMessage(request);
        }

        public void Play()
        {
            AudioPlayRequest request = new AudioPlayRequest();
            request.AudioChannel = AudioChannel.Both;
            request.FileLocation = AudioFileLocation.Ram;
            request.OutputChannel = AudioSelection.SelectOutput(Player);
            request.OutputGain = 1000;
            request.Time = 1500;
            SendingMessage(request);
        }

        private static void ThrowError(BlockResponse response)
        {
            // The numeric status is cast to TsTestStatus, so the message shows the enum member
            // name, or the bare number when no member matches.
            TsTestStatus status = (TsTestStatus)response.Status;
            string message = status.ToString();
            throw new InvalidOperationException("Operation failed: " + message);
        }

        private void SendingMessage(SubBlock request)
        {
            // A new converter set is built and passed to nta2.Initialize on every send, before the
            // sequence goes out.
            var conversionHandler = new IsiConverter();
            // Add converters to the conversion handler.
            conversionHandler.AddSubblockConverters(
                ChiNta2AudioConversions.INta2AudioSubblockConverterConverters);
            conversionHandler.AddResponseConverters(
                ChiNta2AudioConversions.INta2AudioResponseSubblocConverters);

            // Set the conversion handler.
            nta2.Initialize(conversionHandler);

            BlockSequence sequence = new BlockSequence();
            // The request travels as the only item of a sequence, labelled "AudioRequest".
            BlockItem requestItem = new BlockItem("AudioRequest", request);
            sequence.Items.Add(requestItem);
            var response = nta2.SendSequenceRequest(sequence, new TimeSpan(0, 0, 5));
            if (response.Status != RequestAcceptedStatus)
            {
                ThrowError(response);
            }

            // This point is reached only after the request was accepted. This second wait, also
            // capped at five seconds, yields the action's final status.
            var results = nta2.WaitForResults(new TimeSpan(0, 0, 5));
            if (results.Status != ResultOkStatus)
            {
                ThrowError(results);
            }
        }
    }
}
