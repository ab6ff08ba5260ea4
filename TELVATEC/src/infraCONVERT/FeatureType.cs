/*
 * Kind of a feature as reported by IQSFeature.Type; Unknown is -1.
 */
using System.Runtime.InteropServices;

namespace TELVATEC.infraCONVERT
{
	[ComVisible(true)]
	public enum FeatureType
	{
		Unknown = -1,
		Attributive = 0,
		Quantitative = 1,
	}
}
