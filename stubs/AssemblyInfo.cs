// Lets the tests (and only them) switch the phone stand-in to answer paid.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
