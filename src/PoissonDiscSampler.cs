/*
 * Yields random points in a width by height rectangle with no two closer than radius: the first
 * uniform, then each from up to 30 tries in the ring of radius to twice radius around a random
 * active point. IsFree checks bounds and nearby grid cells, Add records a point in the grid and
 * the active list, and the sequence ends once every active point is retired.
 */
using System.Collections.Generic;
using UnityEngine;

// Bridson's method; a grid cell holds one sample at most.
public class PoissonDiscSampler
{
    const int maxAttempts = 30;

    readonly float width;
    readonly float height;
    readonly float radius;
    readonly float cellSize;
    readonly Vector2?[,] grid;

    public PoissonDiscSampler(float _width, float _height, float _radius)
    {
        this.width = _width;
        this.height = _height;
        this.radius = _radius;
        // The cell diagonal then equals radius, so one cell can't hold two valid samples; radius 3
        // gives cells of about 2.12 and ceil(9.43) = 10 columns over a width of 20.
        this.cellSize = _radius / System.MathF.Sqrt(2.0f);
        this.grid = new Vector2?[(int)System.MathF.Ceiling(_width / this.cellSize), (int)System.MathF.Ceiling(_height / this.cellSize)];
    }

    public IEnumerable<Vector2> Samples()
    {
        List<Vector2> active = new List<Vector2>();
        yield return this.Add(new Vector2(Random.value * this.width, Random.value * this.height), active);

        // Tries around a random active sample; one with no room left is retired.
        while (active.Count > 0)
        {
            int index = Random.Range(0, active.Count);
            // Kept outside the loop so the check below can tell a break on success, which leaves
            // it under 30, from 30 failures.
            int attempt = 0;
            for (; attempt < maxAttempts; attempt++)
            {
                float angle = Random.Range(0.0f, 2.0f * System.MathF.PI);
                float distance = Random.Range(this.radius, 2.0f * this.radius);
                Vector2 candidate = new Vector2(active[index].x + distance * System.MathF.Cos(angle), active[index].y + distance * System.MathF.Sin(angle));
                if (this.IsFree(candidate))
                {
                    yield return this.Add(candidate, active);
                    break;
                }
            }

            if (attempt == maxAttempts)
                active.RemoveAt(index);
        }
    }

    Vector2 Add(Vector2 _sample, List<Vector2> _active)
    {
        this.grid[(int)(_sample.x / this.cellSize), (int)(_sample.y / this.cellSize)] = _sample;
        _active.Add(_sample);
        return _sample;
    }

    bool IsFree(Vector2 _point)
    {
        if (_point.x < 0.0f || _point.x >= this.width || _point.y < 0.0f || _point.y >= this.height)
            return false;

        int cellX = (int)(_point.x / this.cellSize);
        int cellY = (int)(_point.y / this.cellSize);
        // A point within radius is at most radius / cellSize ≈ 1.41 cells, so 2 cells, away on
        // each axis: hence the 5 by 5 block, clipped at the grid edges.
        for (int x = System.Math.Max(cellX - 2, 0); x < System.Math.Min(cellX + 3, this.grid.GetLength(0)); x++)
            for (int y = System.Math.Max(cellY - 2, 0); y < System.Math.Min(cellY + 3, this.grid.GetLength(1)); y++)
                if (this.grid[x, y] is Vector2 other && new Vector3(other.x - _point.x, other.y - _point.y, 0.0f).magnitude < this.radius)
                    return false;
        return true;
    }
}
