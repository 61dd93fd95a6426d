// Stand-in for NGUI: a text label; it keeps its text. Written from the callers in src/.
public class UILabel : UIWidget {
	public string text = "";
	public bool supportEncoding;
}
