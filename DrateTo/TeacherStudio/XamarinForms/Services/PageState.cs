/*
 * Holds a named page with one string parameter plus a string-keyed bag of extra state. Both
 * constructors start StateProperties as an empty dictionary.
 */
using System.Collections.Generic;

namespace DrateTo.TeacherStudio.XamarinForms.Services;

public class PageState
{
    public PageState()
    {
        StateProperties = new Dictionary<string, string>();
    }

    public PageState(string name, string parameter) : this()
    {
        Name = name;
        Parameter = parameter;
    }

    public string Name { get; set; }
    public string Parameter { get; set; }
    public Dictionary<string, string> StateProperties { get; set; }
}
