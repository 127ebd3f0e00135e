/*
 * Base inventory entry that copies id, type and name from an item row. Each new instance takes a
 * keyId from a shared static counter, so the first gets 1.
 */
using AssemblyCSharp;

public class ResVo : BaseVo
{
	public static int key = 1;
	public string keyId;
	public string id;
	public string name;
	public int num;
	public string type;
	public ItemDicVo itemDicVo;//只做展示，不存储该对象

	public ResVo()
	{
		keyId = (key++).ToString();
	}

	public virtual void parseData(ItemDicVo dicVo,int num)
	{
		this.id = dicVo.id;
		this.type = dicVo.type;
		this.name = dicVo.name;
		this.num = num;
		this.itemDicVo = dicVo;
	}
}
