/*
 * Holds a public on/off flag; CreateEnabled returns one already switched on.
 */
namespace App.Core
{
    public class Flag2
    {
        public bool Enabled;

        public static Flag2 CreateEnabled()
        {
            return new Flag2() { Enabled = true };
        }

        public Flag2()
        {
        }
    }
}
