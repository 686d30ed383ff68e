/*
 * The values match the WAVE format-tag codes, so they map directly to that header field.
 */
namespace PlatformPCL.Sound
{
	public enum WaveSoundFormatEncoding
	{
		Unknown = 0,
		Pcm = 1,
		Adpcm = 2,
		IeeeFloat = 3,
		ALaw = 6,
		MuLaw = 7
	}
}
