using System.Collections.Frozen;

namespace Zendavia.Shared.BuildingBlocks.StatusGraphs;

/// <summary>
/// An immutable, transitively-closed directed graph over a status enum. Edges are stored as a
/// frozen hash set keyed by (Current, Next) tuples for O(1) reachability queries.
/// Construct via <see cref="CreateBuilder"/> and <see cref="Builder.Build"/>.
/// </summary>
/// <remarks>
/// The graph is built once at composition time (typically as a private static field on the
/// owning aggregate's status enum companion class) and shared across every entity instance.
/// Reads are lock-free and allocation-free.
/// </remarks>
public sealed class StatusGraph<TStatus> where TStatus : struct
{
	/// <summary>
	/// Holds every (from, to) pair joined by a path of one or more direct edges. Direct edges are
	/// included too.
	/// </summary>
	private readonly FrozenSet<(TStatus Current, TStatus Next)> _reachable;

	private StatusGraph(FrozenSet<(TStatus, TStatus)> reachable) => _reachable = reachable;

	/// <summary>Creates a new mutable builder to declare direct edges.</summary>
	public static Builder CreateBuilder() => new();

	/// <summary>
	/// Returns <c>true</c> iff there is a forward path from <paramref name="from"/> to
	/// <paramref name="to"/> through the closed graph.
	/// </summary>
	public bool CanTransition(TStatus from, TStatus to) => _reachable.Contains((from, to));

	/// <summary>
	/// Mutable builder accumulating direct edges before closure.
	/// </summary>
	public sealed class Builder
	{
		private readonly HashSet<(TStatus From, TStatus To)> _directEdges = [];

		/// <summary>Records a direct forward edge.</summary>
		public Builder AddTransition(TStatus from, TStatus to)
		{
			_directEdges.Add((from, to));
			return this;
		}

		/// <summary>
		/// Records a forward chain: edges between consecutive elements of
		/// <paramref name="sequence"/> in order.
		/// </summary>
		public Builder AddChain(params TStatus[] sequence)
		{
			// A sequence with fewer than two elements adds no edge.
			for (int i = 0; i < sequence.Length - 1; i++)
				_directEdges.Add((sequence[i], sequence[i + 1]));
			return this;
		}

		/// <summary>
		/// Computes the transitive closure (BFS with cycle detection) and produces an
		/// immutable <see cref="StatusGraph{TStatus}"/>.
		/// </summary>
		public StatusGraph<TStatus> Build()
			=> new(ComputeClosure(_directEdges));

		private static FrozenSet<(TStatus, TStatus)> ComputeClosure(HashSet<(TStatus From, TStatus To)> edges)
		{
			var adjacency = new Dictionary<TStatus, HashSet<TStatus>>();

			foreach ((TStatus from, TStatus to) in edges)
			{
				if (!adjacency.TryGetValue(from, out var peers))
					adjacency[from] = peers = [];

				peers.Add(to);
			}

			var closure = new HashSet<(TStatus, TStatus)>();

			// Only statuses with an outgoing edge act as sources. A status reaches itself only
			// when it lies on a cycle. For example, AddChain(A, B, C) yields (A,B), (A,C) and
			// (B,C), and adding C→A also yields (A,A).
			foreach (var source in adjacency.Keys)
			{
				var visited = new HashSet<TStatus>();
				var queue = new Queue<TStatus>();

				foreach (var peer in adjacency[source])
					queue.Enqueue(peer);

				while (queue.Count > 0)
				{
					var reached = queue.Dequeue();
					// The source is not pre-marked as visited, so a cycle back to it records
					// (source, source). The visited set makes each status expand at most once per
					// source, so cycles terminate.
					if (!visited.Add(reached)) continue;
					closure.Add((source, reached));
					if (!adjacency.TryGetValue(reached, out var children)) continue;
					foreach (var child in children)
						queue.Enqueue(child);
				}
			}

			// Frozen after closure so reads need no locking. Adding edges to the builder later
			// needs a new Build.
			return closure.ToFrozenSet();
		}
	}
}
