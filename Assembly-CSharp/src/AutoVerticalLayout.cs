using System.Collections.Generic;
using UnityEngine;

public class AutoVerticalLayout : MonoBehaviour
{
    public List<AutoLayoutSection> sections = new List<AutoLayoutSection>();

    public void AppendSection(AutoLayoutSection section)
    {
        sections.Add(section);
    }

    public void AppendSpace(float height)
    {
        sections.Add(new SpaceLayoutSection() { height = height });
    }

    /// <summary>
    /// Creates the sections under this transform from top 0 downwards, each below the one before.
    /// </summary>
    public void CreateSections()
    {
        float top = 0f;
        foreach (AutoLayoutSection section in sections)
            top -= section.Create(transform, top);
    }
}
