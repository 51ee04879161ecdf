namespace Tribes
{
    /// <summary>
    /// The hall of fame of the web site: the HallOfFame table, filled by ClientGUI1 with the
    /// site's list instead of HallOfFame.txt.
    /// </summary>
    public partial class GreatHallOfFame : HallOfFame
    {
        public GreatHallOfFame()
        {
            InitializeComponent();
        }
    }
}
