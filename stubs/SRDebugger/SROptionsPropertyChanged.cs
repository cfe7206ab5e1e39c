// Stand-in for SRDebugger's SROptionsPropertyChanged delegate (SROptions raises it; no debug panel).
public delegate void SROptionsPropertyChanged(object sender, string propertyName);
