using System.Runtime.InteropServices;

namespace TELVATEC.infraCONVERT
{
	/// <summary>
	/// Values are exposed to COM, so existing numbers must stay as they are.
	/// </summary>
	[ComVisible(true)]
	public enum FeatureState
	{
		/// <summary>
		/// Negative sentinel keeps zero free for Active.
		/// </summary>
		Unknown = -1,
		/// <summary>
		/// Active (QS2.Feature.eStateActive)
		/// </summary>
		Active = 0,
		/// <summary>
		/// Deleted Option (QS2.Feature.eStateDeleted)
		/// </summary>
		Deleted = 1,
	}

}
