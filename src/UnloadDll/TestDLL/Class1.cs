using System;

namespace TestDll {
    public class Class1
    {
        /// <summary>Shows the text it is given.</summary>
        public void Test(string text)
        {
            Console.WriteLine(text);
        }
    }
}
