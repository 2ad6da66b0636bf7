/*
 * Marks a ring object; it holds no state or behaviour.
 */
using Core.Utils;

public class Ring : BaseBehaviour
{
}
