using System.Collections.Generic;

namespace IxleTia
{
	/// <summary>
	/// 用户列表实现类
	/// </summary>
	public class UserList: List<UserItem>
	{
	}
}
