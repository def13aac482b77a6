namespace BloodHockey
{
#if WINDOWS || XBOX || LINUX
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        private static void Main(string[] args)
        {
            using (Game1 g = new Game1())
            {
                g.Run();
            }
        }
    }
#endif
}
