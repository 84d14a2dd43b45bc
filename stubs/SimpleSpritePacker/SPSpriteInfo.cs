// Stand-in for SimpleSpritePacker's SPSpriteInfo (editor sprite-packer data that SPAction carries).
namespace SimpleSpritePacker
{
	[System.Serializable]
	public partial class SPSpriteInfo
	{
	}
}
