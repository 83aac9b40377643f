/*
 * Holds a static character array and a Reset hook with an empty body.
 */
namespace App.Ui {
    public class CharTables {
        internal static char[] Symbols;
        
        public static void Reset(SharedState state) {
        }
    }
}
