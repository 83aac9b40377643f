/*
 * A lazily created shared instance holding a current flag, plus a static character table; Apply,
 * Handle and Track have empty bodies and Resolve returns null.
 */
namespace App.Ui {
    public class SharedState {
        private static SharedState instance;
        
        private Core.Flag current;
        
        internal static char[] Table;
        
        public Core.TextValue Resolve(Core.TextValue value) {
            return null;
        }
        
        public static SharedState GetInstance() {
            // Created on the first call; every later call returns the same object.
            if (instance == null) {
                instance = new SharedState();
            }
            return instance;
        }
        
        public SharedState() {
        }
        
        public void SetCurrent(Core.Flag value) {
            // Writes to the singleton, not this object, so GetInstance must have run first or
            // instance is null.
            instance.current = value;
        }
        
        public void Apply(ImageView view, Core.Flag value) {
        }
        
        public void Handle(object value) {
        }
        
        public void Track(Core.TextValue value) {
        }
    }
}
