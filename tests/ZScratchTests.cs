using System.IO;
using UnityEngine;
using Xunit;
public class ZScratchTests
{
    [Fact]
    public void Explora()
    {
        Comum.Novo(1);
        Comum.Cena("Fase1");
        var s = Comum.Rodar("show\nwait 3.5\nshow\ntap 3 0\nwait 0.3\nshow\nwait 1\nshow\nhold -3 0 1\nshow");
        File.WriteAllText("/tmp/x/out.txt", s);
    }
}
