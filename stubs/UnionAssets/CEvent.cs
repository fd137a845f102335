// Stand-in for UnionAssets.FLE.CEvent of the Union Assets plug-in: IDispatcher only names it.
namespace UnionAssets.FLE
{
	public class CEvent { }
}
