namespace E6_WF_Display_Tool.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan = new global::System.Resources.ResourceManager("E6_WF_Display_Tool.Properties.Resources", typeof(Resources).Assembly);

        internal static System.Drawing.Bitmap telroto
        {
            get
            {
                return ((System.Drawing.Bitmap)(resourceMan.GetObject("telroto")));
            }
        }
    }
}
