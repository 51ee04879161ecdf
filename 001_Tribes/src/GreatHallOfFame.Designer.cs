namespace Tribes
{
    partial class GreatHallOfFame
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GreatHallOfFame
            // 
            this.Name = "GreatHallOfFame";
            this.Text = "Great Hall of Fame";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
