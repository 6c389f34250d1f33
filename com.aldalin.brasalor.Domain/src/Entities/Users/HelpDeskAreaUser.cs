
/*
 * AbstractAreaUser subtype that adds no members; all its state comes from the base class.
 */
namespace com.aldalin.brasalor.Domain.Entities.Users
{
  public class HelpDeskAreaUser : AbstractAreaUser
  {
  }
}
