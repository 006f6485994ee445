// Stand-in for the AdMob plugin's event framework: the event its listeners receive.
namespace UnionAssets.FLE
{
	public class CEvent
	{
		public string name;

		public CEvent(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
