using System;

namespace WebBrowser{
	/// <summary>
	/// ユーザアイコン（UserImageManager が icn.obj にシリアライズする）
	/// </summary>
	[Serializable]
	public class UserImage
	{
	}
}
