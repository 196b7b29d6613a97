/*
 * An inspector attribute that marks a field's path as rooted at a preset, Resources.
 */
using UnityEngine;

public class PathAttribute : PropertyAttribute
{
    public enum PresetPath { Resources }

    public PresetPath presetPath;

    public PathAttribute(PresetPath presetPath)
    {
        this.presetPath = presetPath;
    }
}
