/*
 * Stores a single serialized value on a component so that themes can write to it through Value;
 * ColorOwner holds a Color and StringOwner holds a string.
 */
using UnityEngine;

namespace ThemeManagement.Owners
{
    public class ColorOwner : Owner<Color>
    {
        [SerializeField]
        private Color color;

        [SerializeField]
        private string description = "描述（这个值不影响逻辑）";

        public override Color Value
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }
    }

    /// <summary>
    /// Base for both owners. As a MonoBehaviour, an owner can be a scene target for a theme, and it
    /// exposes a read-write Value for IOwner.
    /// </summary>
    public abstract class Owner<TValue> : MonoBehaviour, IOwner<TValue>
    {
        public abstract TValue Value { get; set; }
    }

    public class StringOwner : Owner<string>
    {
        [SerializeField]
        private string @string;

        public override string Value
        {
            get
            {
                return @string;
            }
            set
            {
                @string = value;
            }
        }
    }
}
