// Stand-in for the SimpleJSON library: PlayUIMainScript.3.cs names the namespace; nothing in it is called.
namespace SimpleJSON
{
}
