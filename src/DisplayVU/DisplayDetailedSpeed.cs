using System.Drawing;

namespace SmartCardCleaner.DisplayVU
{
    class DisplayDetailedSpeed
    {
        public DisplayDetailedSpeed(Form1 mf, DownloadedVUData pF, Color downloadColor) { }
        public void CreateDetailedSpeedScreen() { }
    }
}
