namespace Renrebex.WinUtils.Device
{
	public enum ProcArchitecture
	{
		// Phone
		ARM,

		// native 32 bit Windows PC
		X86,

		// native 64 bit Windows PC
		x64,
		/// <summary>
		/// Unknown is last, so default(ProcArchitecture) is ARM.
		/// </summary>
		Unknown
	}
}
