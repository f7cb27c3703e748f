/*
 * Two callbacks returning nothing: one takes no arguments, the other takes port names plus a
 * selection.
 */
using System.Collections.ObjectModel;
public delegate void VoidCallback();
public delegate void VoidCallback2Args(ObservableCollection<string> comPortList, string selectedPort);
