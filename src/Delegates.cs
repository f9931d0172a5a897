/*
 * Declares two callback signatures: progress as a value out of a maximum, and a named property
 * change.
 */
namespace SqlAudit
{
     public delegate void ProgressChangeDelegate(int value, int maximum);
     public delegate void PropertyChangedSignal(object sender, string propertyName);
}
