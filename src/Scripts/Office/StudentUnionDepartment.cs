/// <summary>
/// Five student union departments, valued 0 to 4 in declaration order.
/// </summary>
public enum StudentUnionDepartment
{
    体育部,
    宣传部,
    后勤部,
    学术部,
    文艺部
}
