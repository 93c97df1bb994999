// A stand-in for the Unity engine's UI and TextMeshPro, which are not rebuilt here: buttons,
// sliders and text that keep their values, for the example to show and click.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI {

    public class Button : Behaviour {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent {
            List<System.Action> calls = new List<System.Action>();

            public void AddListener(System.Action call) {
                calls.Add(call);
            }

            public void Invoke() {
                foreach (System.Action call in calls) {
                    call();
                }
            }
        }
    }

    /// <summary>
    /// The value stays between 0 and maxValue.
    /// </summary>
    public class Slider : Behaviour {
        float current;
        float maximum = 1;

        public float maxValue {
            get => maximum;
            set {
                maximum = value;
                this.value = current;
            }
        }

        public float value {
            get => current;
            set => current = System.Math.Clamp(value, 0, maximum);
        }
    }
}

namespace TMPro {

    public class TextMeshProUGUI : Behaviour {
        public string text = "";
    }
}
