// Stand-in for the AAC encoding pipeline Quasaren.Codecs.Audio.AacPipeline (an audio codec that
// turns G.711 PCM into AAC frames). There is no AAC encoder here: creating the pipeline throws
// NotSupportedException, and the MSE stream then goes on with video only, as it does when its
// audio track cannot be set up.
namespace Quasaren.Codecs.Audio
{
    public class AacPipeline : IDisposable
    {
        public AacPipeline(int encodedSampleRate, int inputSampleRate, int channels, int bitsPerSample, int bitRate)
        {
            throw new NotSupportedException("No AAC encoder in this build: MSE streams carry video only.");
        }

        public int EncodedSampleRate { get; }

        public int EcodedBitsPerSample { get; }

        public void FeedPCM(byte[] pcm)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<byte[]> TryGetAacFrames()
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
        }
    }
}
