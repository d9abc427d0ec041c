// Stand-in for GMap.NET.Core's PointLatLng (the package cannot be restored here): a latitude and
// longitude pair, the one member the program uses.
namespace GMap.NET
{
    public struct PointLatLng
    {
        public double Lat { get; }
        public double Lng { get; }

        public PointLatLng(double lat, double lng)
        {
            Lat = lat;
            Lng = lng;
        }
    }
}
