namespace FuseUINext
{
  public partial class App
  {
  }
}
