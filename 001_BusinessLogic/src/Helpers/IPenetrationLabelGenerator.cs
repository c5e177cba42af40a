/*
 * Declares label generation: a starting index found from existing labels, a label built from an
 * origin label and indexes, and one built from a conflicting label.
 */
using System.Collections.Generic;

namespace BusinessLogic.Helpers
{
	public interface IPenetrationLabelGenerator
	{
		int GetStartingIndex(List<string> labels, string originLabel);

		string GeneratePenetrationLabel(string originLabel, int startingIndex, int currentIndex);

		string GeneratePenetrationLabelWithHash(string conflictLabel);
	}
}
