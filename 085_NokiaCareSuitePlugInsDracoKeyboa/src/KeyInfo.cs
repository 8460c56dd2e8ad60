/*
 * Holds a key's code, non-empty name and states, all set once in the constructor and read-only
 * afterwards.
 */
namespace Nokia.CareSuite.PlugIns.DracoKeyboardTest {
    using System;

    public class KeyInfo {
        public KeyInfo(int code, string name, KeyStates states) {
            // Null and empty names are both rejected with ArgumentNullException.
            if (String.IsNullOrEmpty(name)) {
                throw new ArgumentNullException("name");
            }
            this.Code = code;
            this.Name = name;
            this.States = states;
        }

        public int Code { get; private set; }

        public string Name { get; private set; }

        public KeyStates States { get; private set; }
    }
}
