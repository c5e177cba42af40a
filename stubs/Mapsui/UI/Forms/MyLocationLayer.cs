// Stands in for Mapsui (Mapsui.UI.Forms): the my-location marker, here only its on/off switch (no position source).
namespace Mapsui.UI.Objects
{
    public class MyLocationLayer
    {
        /// <summary>Follows MapView.MyLocationEnabled; can also be set directly.</summary>
        public bool Enabled { get; set; }
    }
}
