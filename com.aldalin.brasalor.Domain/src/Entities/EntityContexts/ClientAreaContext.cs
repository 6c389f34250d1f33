/*
 * Entity context linked to one ClientEntity; its constructor gives every new instance a fixed
 * Description text.
 */
using com.aldalin.brasalor.Domain.Entities.Clients;
using com.aldalin.brasalor.Domain.Entities.Others;
using com.aldalin.brasalor.Domain.Entities.Users;

namespace com.aldalin.brasalor.Domain.Entities.EntityContexts
{
  public class ClientAreaContext : EntityContext
  {
    public ClientAreaContext()
    {
      Description = "Контекст сущностей РМКС";
    }

    public virtual ClientEntity ClientEntity { get; set; }
  }
}
