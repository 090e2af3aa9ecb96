// A fresh player for each test: the host's own start, with saves in a temporary folder.
using System;
using System.Collections.Generic;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public abstract class Play : IDisposable
    {
        protected readonly string SaveDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        protected readonly List<string> Output = new List<string>();
        protected readonly Player Player;

        protected Play()
        {
            UnityEngine.Debug.output = Output.Add;
            Player = new Player(SaveDir, 1, Output.Add);
        }

        /// <summary>Runs commands as a player types them.</summary>
        protected void Run(params string[] lines)
        {
            foreach (var l in lines) Player.Run(l);
        }

        protected static GameObject Find(string path) => Engine.FindPath(path);

        protected static bool Shown(string path) => Find(path)?.activeInHierarchy == true;

        public void Dispose()
        {
            Engine.Reset();
            try { Directory.Delete(SaveDir, true); } catch (IOException) { }
        }
    }
}
