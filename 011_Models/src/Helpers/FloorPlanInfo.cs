/*
 * Describes one floor plan file with its placement geometry, project link, assignment flag and
 * optional tiling metadata.
 */
using System;

namespace Models.Helpers
{
    public class FloorPlanInfo
    {
        public long? Id { get; set; }

        public string FileName { get; set; }

        public string Location { get; set; }

        public string Path { get; set; }

        public string Data { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public int Rotation { get; set; }

        public double LowerLeftX { get; set; }

        public double LowerLeftY { get; set; }

        public long ProjectId { get; set; }

        public bool IsAssigned { get; set; }
		public FloorPlanMetadata FloorPlanMetadata { get; set; }

        /// <summary>
        /// Two plans are equal when Id, file name ignoring case, width, height, rotation and
        /// lower-left corner all match. For example, "A.PDF" and "a.pdf" with the same Id and
        /// numbers are equal, and two null Ids count as equal. Location, Path, Data, ProjectId,
        /// IsAssigned and the metadata are ignored, and doubles are compared exactly.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as FloorPlanInfo;
            if (other != null)
            {
                return this.Id == other.Id && string.Equals(this.FileName, other.FileName, StringComparison.OrdinalIgnoreCase) && this.Width == other.Width && this.Height == other.Height && this.Rotation == other.Rotation && this.LowerLeftX == other.LowerLeftX && this.LowerLeftY == other.LowerLeftY;
            }
            return false;
        }
    }
}
