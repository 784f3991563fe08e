/*
 * A resource dictionary subclass that adds no resources or behaviour of its own.
 */
using System.Windows;

namespace LorbeRel.Application.Styles
{
    public class MelranexUIStyleProvider : ResourceDictionary
    {
        public MelranexUIStyleProvider() : base()
        {
        }
    }
}
