/*
 * Holds fixed Markdown strings for trying out the converter. They range from plain text through
 * mixed emphasis to a document with headings, emphasis spanning line breaks, and bulleted,
 * numbered and nested lists.
 */
namespace Zendavia.Utilities.Markdown;

public static class MarkdownSamples
{
    public static string Sample1 { get; } = "Hello world";
    public static string Sample2 { get; } = "Hello **world** 2: _Electric_ ***Boogaloo***";
    public static string Sample3 { get; } = @"
# Markdown Sample

## Introduction

This is a **more advanced** **markdown _example_** using ***several*** _**syntax**_ **_features_**

We can also try **breaks
inside _emphasized_

literals**

## Lists

### Bulleted

- First
- Second
- Third

### Numbered

1. First
2. Second
3. Third

### Nested

- First
  - First A
  - First B
- Second
- Third
";
}
