// Stand-in for the SimpleJSON library: PlayUIMainScript.Start.cs names the namespace; nothing in it is called.
namespace SimpleJSON
{
}
